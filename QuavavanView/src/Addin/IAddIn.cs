namespace Quavavan.Addin
{
    /// <summary>
    /// The Office add-in that hosts the panes; it hands itself in.
    /// </summary>
    public interface IAddIn
    {
        int OfficeVersion();
    }
}
