using Windows.ApplicationModel.Background;
using Places.Framework.Model.Client;

namespace Places.Tapas.UI.Notifications
{
    public class ToastAndRawNotificationManagement
    {
        /// <summary>
        /// Registers the background task that receives raw push notifications, so they arrive
        /// while the app is not running; a task already registered under the same name is kept.
        /// </summary>
        public void RawBackgroundTaskInitialize()
        {
            foreach (var task in BackgroundTaskRegistration.AllTasks)
            {
                if (task.Value.Name == Constants.RawNotificationBackgroundTaskName)
                {
                    return;
                }
            }

            BackgroundTaskBuilder builder = new BackgroundTaskBuilder();
            builder.Name = Constants.RawNotificationBackgroundTaskName;
            builder.TaskEntryPoint = Constants.RawNotificationBackgroundTaskEntryPoint;
            builder.SetTrigger(new PushNotificationTrigger());
            builder.Register();
        }
    }
}
