using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls.Primitives;

namespace Places.Tapas.UI.Helpers
{
    /// <summary>
    /// Shows a pane, such as a settings panel, along the right edge of the window in a popup that
    /// closes when the user taps elsewhere.
    /// </summary>
    public class TaskPanePopup
    {
        private Popup popup;

        public TaskPanePopup(FrameworkElement taskPane)
        {
            this.TaskPane = taskPane;
            this.popup = new Popup { Child = taskPane, IsLightDismissEnabled = true };
        }

        public FrameworkElement TaskPane { get; private set; }

        public void Show()
        {
            this.TaskPane.Height = Window.Current.Bounds.Height;
            this.popup.HorizontalOffset = Window.Current.Bounds.Width - this.TaskPane.Width;
            this.popup.IsOpen = true;
        }

        public void Hide()
        {
            this.popup.IsOpen = false;
        }
    }
}
