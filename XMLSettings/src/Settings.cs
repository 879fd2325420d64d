/*
 * Concrete settings type that names itself as the type argument of BaseSettings, with an empty
 * public constructor.
 */
using System;
using static System.Environment;
using System.Xml.Serialization;

namespace XMLSettings
{
    public class Settings : BaseSettings<Settings>
    {
        public Settings()
        {

        }
    }
}
