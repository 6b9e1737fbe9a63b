/*
 * Exposes a settable command paired with the place item it acts on.
 */
using Places.Framework.Model;
using System.Windows.Input;
namespace Places.Tapas.UI.Model
{
    public interface IActionable
    {
        ICommand Action { get; set; }

        PlaceItem Detail { get; }
    }
}
