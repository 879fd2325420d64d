/*
 * Pairs title and text argument arrays; the constructor takes the title array first.
 */
namespace TLS.Classes.Localization;

public class TextTitleArgs
{
    public TextTitleArgs(string[] titleArgs, string[] textArgs)
    {
        TextArgs  = textArgs;
        TitleArgs = titleArgs;
    }

    public string[] TextArgs { get; set; }

    public string[] TitleArgs { get; set; }
}
