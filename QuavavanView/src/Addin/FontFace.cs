namespace Quavavan.Addin
{
    /// <summary>
    /// One face of a font file, as the previews list it. ActivationName is the name GDI knows
    /// the face by once its file is activated.
    /// </summary>
    public class FontFace
    {
        public string FaceName { get; set; }
        public string ActivationName { get; set; }
        public string FontFilePath { get; set; }
        public bool IsItalic { get; set; }
        public bool IsPostscriptFont { get; set; }
        public bool IsActivated { get; set; }
    }
}
