/*
 * Lets content raise this wrapper's ActionRaised event: whenever Content changes, an IActionable
 * child receives a command bound to the wrapper, and the replaced child loses it.
 */
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Places.Tapas.UI.Model;

namespace Places.Tapas.UI.Controls
{
    public class ContentWrapper : ContentControl
    {
        public event EventHandler ActionRaised;

        /// <summary>
        /// Command handed to IActionable content; it always reports executable, never raises
        /// CanExecuteChanged, and executing it just raises ActionRaised on its wrapper.
        /// </summary>
        class TheCommand : System.Windows.Input.ICommand
        {
            public ContentWrapper Wrapper { get; set; }

            public event EventHandler CanExecuteChanged;

            public TheCommand(ContentWrapper wrapper)
            {
                Wrapper = wrapper;
            }
            public bool CanExecute(object parameter)
            {
                return true;
            }
            public void Execute(object parameter)
            {
                Wrapper.RaiseAction();
            }
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            // Clearing the old child's Action stops a removed child from still firing this
            // wrapper's event.
            if (oldContent != null && oldContent is IActionable)
            {
                ((IActionable)oldContent).Action = null;
            }
            if (newContent != null && newContent is IActionable)
            {
                ((IActionable)newContent).Action = new TheCommand(this);
            }
            base.OnContentChanged(oldContent, newContent);
        }

        private void RaiseAction()
        {
            if (ActionRaised != null)
            {                
                ActionRaised(this, EventArgs.Empty);
            }
        }
    }
}
