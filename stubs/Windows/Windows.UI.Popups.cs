// Plain stand-in for the Windows Runtime (not available off Windows): a message dialog. With no
// screen here it is shown on the standard error stream, and closes with no command chosen.
using System;
using System.Threading.Tasks;

namespace Windows.UI.Popups
{
    public interface IUICommand
    {
    }

    public sealed class MessageDialog
    {
        private readonly string content;
        private readonly string title;

        public MessageDialog(string content, string title)
        {
            this.content = content;
            this.title = title;
        }

        public Task<IUICommand> ShowAsync()
        {
            Console.Error.WriteLine(title + ": " + content);
            return Task.FromResult<IUICommand>(null);
        }
    }
}
