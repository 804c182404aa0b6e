/*
 * Checks FontScanResult.ToString. A success prints the family, the DisplayName under the
 * PostScriptName label, the path, the style and the type, and leaves ActivationName out. A failure
 * prints only the error and the path.
 */
using Quavavan.FontScannerCommon;
using Xunit;

public class FontScanResultTests
{
    [Fact]
    public void ToStringSummarisesSuccessAndFailure()
    {
        var result = new FontScanResult { Success = true, FamilyName = "DejaVu Sans", DisplayName = "DejaVuSans-Bold", StyleName = "Bold", ActivationName = "hidden", FontFilePath = "/f/a.ttf", FontType = "TrueType" };
        Assert.Equal("FontScanResult: FamilyName(DejaVu Sans) PostScriptName(DejaVuSans-Bold) Path(/f/a.ttf) Style(Bold) Type(TrueType)", result.ToString());

        result.Success = false;
        result.ErrorDetails = "not a font";
        Assert.Equal("FontScanResult: ERROR not a font Path(/f/a.ttf)", result.ToString());
    }
}
