/*
 * Plain holder for one set of metadata strings, each nullable and unset until assigned.
 */
using System;

namespace TapeLabelStudioLegacySupport
{
    public class LegacyMetaData
    {
        public string? Language { get; set; }
        public string? Author { get; set; }
        public string? Name { get; set; }
        public string? Version { get; set; }
        public string? SupportedLabels { get; set; }

    }
}
