/*
 * Pins the per-part save, load and validation rules. Each test saves a RootPfs to text with the
 * SetupFile helpers, cuts out one section and checks single keyword values, or loads edited text
 * back. Several tests load into an existing root to show which values a load leaves unchanged. The
 * validation tests reuse one error list, so its count shows how many calls failed.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;
using static LANNOLOR.UA.Data.Tests.SetupFile;

namespace LANNOLOR.UA.Data.Tests
{
    public class PartRuleTests
    {
        /// <summary>
        /// Builds a root with the given spectral type and limits and returns "count: list" from the
        /// saved SPECTRAL_DISCRETIZATION section, so one string pins both keywords.
        /// </summary>
        private static string CentreFrequencies(int type, double min, double max)
        {
            var root = new RootPfs();
            root.SpectralDiscretization.m_type = type;
            root.SpectralDiscretization.m_minFrequency = min;
            root.SpectralDiscretization.m_maxFrequency = max;
            string section = Section(Save(root), "SPECTRAL_DISCRETIZATION");
            return Value(section, "number_of_centre_frequencies") + ": " + Value(section, "centre_frequencies");
        }

        [Fact]
        public void SpectralCentreFrequenciesFollowTheTableAndTheLimits()
        {
            // Type 1 from 31.5 to 250 gives four values that double each step, type 3 from 20 to
            // 25 gives five finer steps, and type 2 with equal limits gives the single value 22.
            // Min above max writes a count of 0 with a lone 0, while 17 to 19 writes a count of 0
            // and an empty list, so the two empty cases differ in the file.
            Assert.Equal("4: 31.5, 63, 125, 250", CentreFrequencies(1, 31.5, 250));
            Assert.Equal("5: 20, 21.2, 22.4, 23.6, 25", CentreFrequencies(3, 20, 25));
            Assert.Equal("1: 22", CentreFrequencies(2, 22, 22));
            Assert.Equal("0: 0", CentreFrequencies(2, 30, 20));
            Assert.Equal("0: ", CentreFrequencies(2, 17, 19));
        }

        [Fact]
        public void SolutionTechniqueWritesTheGroupsOfItsTypeAndReadsOnlyTheType()
        {
            var root = new RootPfs();
            string text = Save(root);
            string section = Section(text, "SOLUTION_TECHNIQUE");
            Assert.Equal("6", Value(section, "number_of_frequency_groups"));
            // The default root saves six groups, and the sixth has 8 as its fourth value.
            Assert.Equal("40000, 0.016, 5, 8, 1, 0", Value(section, "frequency_group_6"));

            // Only the type line is edited and the six saved groups stay in the text. Yet saving
            // the loaded root writes five groups, with 5 in the fourth place and no sixth group,
            // so the groups follow the type rather than what was read.
            var loaded = Load(text.Replace(section, section.Replace("type = 2", "type = 1")));
            Assert.Equal(1, loaded.SolutionTechnique.m_type);
            section = Section(Save(loaded), "SOLUTION_TECHNIQUE");
            Assert.Equal("5", Value(section, "number_of_frequency_groups"));
            Assert.Equal("40000, 0.016, 5, 5, 1, 0", Value(section, "frequency_group_5"));
            Assert.Null(Value(section, "frequency_group_6"));
        }

        [Fact]
        public void WaterAttenuationItemsFollowTheTypeAndFormat()
        {
            var root = new RootPfs();
            // With default settings no item_ keyword is written.
            Assert.DoesNotContain("item_", Section(Save(root), "WATER_ATTENUATION"));

            root.WaterPhase.m_AttenFormat = 1;
            root.WaterPhase.SelectedItemsAtten = new[] { 4 };
            string text = Save(root);
            string section = Section(text, "WATER_ATTENUATION");
            // Attenuation format 1 with the default type writes one item_attenuation from the
            // single selected value. Type 1 instead writes temperature, salinity and pH items from
            // three selected values, and each case loads back to the same array.
            Assert.Equal("4", Value(section, "item_attenuation"));
            Assert.Null(Value(section, "item_temperature"));
            Assert.Equal(new[] { 4 }, Load(text).WaterPhase.SelectedItemsAtten);

            root.WaterPhase.m_AttenType = 1;
            root.WaterPhase.SelectedItemsAtten = new[] { 1, 2, 3 };
            text = Save(root);
            section = Section(text, "WATER_ATTENUATION");
            Assert.Null(Value(section, "item_attenuation"));
            Assert.Equal(new[] { "1", "2", "3" }, new[] { Value(section, "item_temperature"), Value(section, "item_salinity"), Value(section, "item_pH") });
            Assert.Equal(new[] { 1, 2, 3 }, Load(text).WaterPhase.SelectedItemsAtten);

            root.WaterPhase.SelectedItemsAtten = null;
            var earlier = new RootPfs();
            earlier.WaterPhase.SelectedItemsAtten = new[] { 7, 8, 9 };
            // Saving with a null selection and loading into a root that holds 7, 8, 9 leaves that
            // selection as it was.
            Assert.Equal(new[] { 7, 8, 9 }, Load(Save(root), earlier).WaterPhase.SelectedItemsAtten);
        }

        [Fact]
        public void WaterSoundSpeedItemsRoundTripAndEachProfileNeedsItsFile()
        {
            var root = new RootPfs();
            root.WaterPhase.SelectedItemsSoundSpeed = new[] { 2, 5 };
            // The two sound speed items round trip through save and load.
            Assert.Equal(new[] { 2, 5 }, Load(Save(root)).WaterPhase.SelectedItemsSoundSpeed);

            var errors = new List<string>();
            Assert.True(root.WaterPhase.ValidateData("Water Phase", errors, 0));
            root.WaterPhase.m_SoundSpeedFormat = 1;
            // The shared list gets one message per failing call. Sound speed format 1 fails
            // without its profile file, and once that file is set, attenuation format 1 still
            // fails, giving 2 messages in all.
            Assert.False(root.WaterPhase.ValidateData("Water Phase", errors, 0));
            root.WaterPhase.m_VerticalProfileFile = "speed.dfs1";
            root.WaterPhase.m_AttenFormat = 1;
            Assert.False(root.WaterPhase.ValidateData("Water Phase", errors, 0));
            Assert.Equal(2, errors.Count);
        }

        [Fact]
        public void SoundSourceItemsRoundTripAZeroPairIsIgnoredAndFormat2NeedsItsFile()
        {
            var root = new RootPfs();
            var earlier = new RootPfs();
            earlier.SoundSource.SelectedItems = new[] { 5, 6 };
            // Loading the default root's save into one holding 5, 6 keeps those values, while 3, 4
            // set explicitly round trip.
            Assert.Equal(new[] { 5, 6 }, Load(Save(root), earlier).SoundSource.SelectedItems);

            root.SoundSource.SelectedItems = new[] { 3, 4 };
            Assert.Equal(new[] { 3, 4 }, Load(Save(root)).SoundSource.SelectedItems);

            var errors = new List<string>();
            Assert.True(root.SoundSource.ValidateData("Sound Source", errors, 0));
            root.SoundSource.m_type = 2;
            Assert.False(root.SoundSource.ValidateData("Sound Source", errors, 0));
            // Type 2 needs the spectrum file, and the message names the head passed in.
            Assert.Equal(new[] { "The file path on Sound Source can not be empty." }, errors);
        }

        [Fact]
        public void DomainWritesNullAndEmptySelectionsAlikeAndReadsThemAsEmpty()
        {
            var root = new RootPfs();
            string section = Section(Save(root), "DOMAIN");
            root.Domain.SelectedItems = new int[0];
            string text = Save(root);

            // Null and an empty array write the same DOMAIN text, with item_count and item_number
            // of 0. Loading yields an empty array rather than null.
            Assert.Equal(section, Section(text, "DOMAIN"));
            Assert.Equal(new[] { "0", "0" }, new[] { Value(section, "item_count"), Value(section, "item_number") });
            Assert.Equal(new int[0], Load(text).Domain.SelectedItems);
        }

        [Fact]
        public void OutputIncludeOtherThan0Or1IsIgnoredAndTheTitleBecomesTheName()
        {
            var output = new OutputItemPfs(new RootPfs());
            // An include value other than 0 or 1 leaves Include as it was, whether false or true.
            // 0 clears it, and a title keyword sets both Name and the page title.
            Read("include = 5", output.ReadDataDummy);
            Assert.False(output.Include);
            output.Include = true;
            Read("include = 5", output.ReadDataDummy);
            Assert.True(output.Include);
            Read("include = 0\ntitle = 'near field'", output.ReadDataDummy);
            Assert.False(output.Include);
            Assert.Equal("near field", output.Name);
            Assert.Equal("near field", output.GetTitle(0));
        }

        [Fact]
        public void OutputChecksTheGridPathBeforeTheLinePath()
        {
            var output = new OutputItemPfs(new RootPfs());
            var errors = new List<string>();
            // A fresh output adds just one message. Turning off the grid output still fails until
            // the line path is set, and turning the grid back on fails again.
            Assert.False(output.ValidateData("Output", errors, 0));
            Assert.Single(errors);

            output.m_2DInclude = 0;
            Assert.False(output.ValidateData("Output", errors, 0));
            output.m_1DFilePath = "line.dfs1";
            Assert.True(output.ValidateData("Output", errors, 0));
            output.m_2DInclude = 1;
            Assert.False(output.ValidateData("Output", errors, 0));
        }

        [Fact]
        public void IsSameFloatBoundaryAndDisplayName()
        {
            // Within the threshold the result is the same whichever argument comes first. A
            // difference equal to FLOAT_THRESHOLD is not treated as the same.
            Assert.True(UAObjectBase.IsSameFloat(1.000004, 1.0));
            Assert.True(UAObjectBase.IsSameFloat(1.0, 1.000004));
            Assert.False(UAObjectBase.IsSameFloat(UAObjectBase.FLOAT_THRESHOLD, 0));
            Assert.False(UAObjectBase.IsSameFloat(0, UAObjectBase.FLOAT_THRESHOLD));

            // DisplayName joins the ID with the file name stripped of its directory, here "3:
            // b.dfs". Path.Combine keeps the test independent of the platform's separator.
            var layer = new SeabedItemPfs(new RootPfs()) { ID = "3", FileName = Path.Combine("a", "b.dfs") };
            Assert.Equal("3: b.dfs", layer.DisplayName);
        }
    }
}
