/*
 * Holds the outcome of scanning a font file, a success flag with either error details or the
 * font's names, style, type and path, plus a text summary whose form depends on that flag.
 */
using System;

namespace Quavavan.FontScannerCommon
{
    public class FontScanResult
    {
        public FontScanResult()
        {
        }

        /// <summary>
        /// Decides which ToString format is used. When false, only ErrorDetails and FontFilePath
        /// are reported.
        /// </summary>
        public bool Success
        {
            get;
            set;
        }

        public string ErrorDetails
        {
            get;
            set;
        }

        public string FamilyName
        {
            get;
            set;
        }

        public string DisplayName
        {
            get;
            set;
        }

        public string StyleName
        {
            get;
            set;
        }

        public string ActivationName
        {
            get;
            set;
        }

        public string FontFilePath
        {
            get;
            set;
        }

        public string FontType
        {
            get;
            set;
        }

        public override string ToString()
        {
            String result = String.Empty;

            if ( this.Success )
            {
                // DisplayName is printed under the PostScriptName label, and ActivationName
                // appears in neither format.
                result = String.Format("FontScanResult: FamilyName({0}) PostScriptName({1}) Path({2}) Style({3}) Type({4})", this.FamilyName, this.DisplayName, this.FontFilePath, this.StyleName, this.FontType);
            }
            else
            {
                // String.Format renders null arguments as empty text, so an unset ErrorDetails
                // yields "ERROR  Path(...)".
                result = String.Format("FontScanResult: ERROR {0} Path({1})", this.ErrorDetails, this.FontFilePath);
            }

            return result;
        }
    }
}
