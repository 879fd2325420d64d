/*
 * Binds the signable JSON file base to Template content and adds no members of its own.
 */
using TLS.Classes.Json;

namespace TLS.Classes.Templates
{
    public class TemplateFile : SignableJsonFile<Template>
    {
        public TemplateFile()
        {
        }
    }
}
