namespace Places.Framework.Model
{
    /// <summary>
    /// Lets a UI element ask how many grid rows and columns it spans.
    /// </summary>
    public interface IVariableSizeUIElement
    {
        /*
        * Row span of UI control
        */
        int GetIdentityRowSpan();
        /*
        * Col span of UI control
        */
        int GetIdentityColSpan();

    }
}
