/*
 * Checks two things. First, Enumeration.GetAll and FromValue must agree on nine alignments valued
 * 0 to 8. Second, SemanticVersion must put the older version of each pair first, whichever side it
 * is compared from.
 */
using System;
using System.Linq;
using PrideRex.Extensions.Classes;
using TapeLabels.Classes.Alignment;
using TapeLabels.Classes.TLS;
using Xunit;

namespace TapeLabels.Tests
{
    public class FoundationTests
    {
        [Fact]
        public void AlignmentsComeInDeclarationOrderAndByValue()
        {
            var all = Enumeration.GetAll<TLSAlignmentType>().ToList();
            // The alignment combo box turns item index N into value N.
            Assert.Equal(Enumerable.Range(0, 9), all.Select(a => a.Value));
            Assert.Same(TLSAlignmentType.BarcodeOnly, Enumeration.FromValue<TLSAlignmentType>(4));
            Assert.True(Enumeration.FromValue<TLSAlignmentType>(8).SupportsCustomText);
            // With nine alignments, 9 is one past the end, so FromValue has to throw here rather
            // than return anything.
            Assert.Throws<ArgumentOutOfRangeException>(() => Enumeration.FromValue<TLSAlignmentType>(9));
        }

        /// <summary>
        /// The rows check four orderings: 3.2.0 before 3.10.0 needs the parts compared as numbers,
        /// not text; a pre-release sorts before its release; alpha sorts before rc; and "3" still
        /// beats 2.9.9 with build metadata.
        /// </summary>
        [Theory]
        [InlineData("3.2.0", "3.10.0")]
        [InlineData("3.2.0-beta", "3.2.0")]
        [InlineData("3.2.0-alpha", "3.2.0-rc")]
        [InlineData("2.9.9+abc123", "3")]
        public void VersionsOrderByNumbersThenStage(string older, string newer)
        {
            Assert.True(SemanticVersion.Parse(older).CompareTo(SemanticVersion.Parse(newer)) < 0);
            Assert.True(SemanticVersion.Parse(newer).CompareTo(SemanticVersion.Parse(older)) > 0);
            Assert.Equal(0, SemanticVersion.Parse(newer).CompareTo(SemanticVersion.Parse(newer)));
        }
    }
}
