/*
 * Round-trips a whole setup through SetupFile text. One test checks the layout and defaults a save
 * writes. The other sets fields on every part, layer and output, loads the saved text into a new
 * root and compares them, including ObjectIDs and the current items.
 */
using Xunit;

namespace LANNOLOR.UA.Data.Tests
{
    public class SaveLoadTests
    {
        [Fact]
        public void SaveWritesEngineWithDomainAndSimulationParts()
        {
            var root = new RootPfs { IsModified = true };

            // Save is expected to clear the IsModified flag set above.
            string text = SetupFile.Save(root);

            Assert.False(root.IsModified);
            // The three-space indent per level comes from PfsSection.WriteTo. DOMAIN and the
            // simulation section sit one level under EngineUAS, the parts two levels down, and the
            // first seabed layer three.
            Assert.StartsWith("[EngineUAS]", text);
            Assert.Contains("\n   [DOMAIN]", text);
            Assert.Contains("\n   [UNDERWATER_ACOUSTIC_SIMULATION]", text);
            foreach (string part in new[] { "SPECTRAL_DISCRETIZATION", "SOUND_SOURCE", "RADIAL_TRANSECTS", "SOLUTION_TECHNIQUE", "WATER_PHASE", "SEABED", "OUTPUTS" })
            {
                Assert.Contains("\n      [" + part + "]", text);
            }
            Assert.Contains("\n         [LAYER_0]", SetupFile.Section(text, "SEABED"));
            string spectral = SetupFile.Section(text, "SPECTRAL_DISCRETIZATION");
            // A default root writes 15 centre frequencies from 20 to 500, and the trailing newline
            // checks that each line ends right after its value.
            Assert.Contains("number_of_centre_frequencies = 15\n", spectral);
            Assert.Contains("centre_frequencies = 20, 25, 31.5, 40, 50, 63, 80, 100, 125, 160, 200, 250, 315, 400, 500\n", spectral);
        }

        [Fact]
        public void LoadReadsBackEveryPartWithLayersAndOutputs()
        {
            var root = new RootPfs();
            // The comma inside the quoted file name checks that SplitValues keeps quoted text
            // whole when the file is read.
            root.Domain.m_DomianFile = "domain, 1.dfs";
            root.Domain.SelectedItems = new[] { 1, 3 };
            root.Domain.Touched = true;
            root.SpectralDiscretization.m_type = 3;
            root.SpectralDiscretization.m_minFrequency = 100;
            root.SpectralDiscretization.m_maxFrequency = 2000;
            // Negative and fractional values check that doubles survive being written with "R" and
            // read with the invariant culture.
            root.SoundSource.m_depth = -12.5;
            root.SoundSource.m_type = 2;
            root.SoundSource.m_SELConstant = 150;
            root.SoundSource.m_spectrumFile = "spectrum.dfs0";
            root.SoundSource.m_scaled = 1;
            root.SoundSource.m_SEL = 210;
            root.RadialTransect.m_OverallDepth = 1000;
            root.RadialTransect.m_MinDepth = 2;
            root.SolutionTechnique.m_type = 1;
            root.WaterPhase.m_SoundSpeedFormat = 1;
            root.WaterPhase.m_SoundSpeed = 1480;
            root.WaterPhase.m_VerticalProfileFile = "speed.dfs1";
            root.WaterPhase.m_AttenType = 1;
            root.WaterPhase.m_AttenFormat = 1;
            root.WaterPhase.m_Attenuation = 0.5;
            root.WaterPhase.m_Temperature = 10;
            root.WaterPhase.m_Salinity = 30;
            root.WaterPhase.m_pH = 7.5;
            root.WaterPhase.m_AttenVerticalProfileFile = "atten.dfs1";
            root.WaterPhase.SelectedItemsAtten = new[] { 1, 2, 3 };
            root.SeaBedList[0].m_LayerName = "sand";
            // A second layer and two outputs with different flags show that list children are
            // saved and loaded in order, each into a new item.
            root.SeaBedList.Add(new SeabedItemPfs(root) { m_LayerName = "clay", m_LayerThickness = 3, m_Density = 1500, m_CompressWaveSpeed = 1550, m_CompressAttenuation = 0.2 });
            root.OutputList.m_honrizontalSpacing = 25;
            root.OutputList.m_verticalSpacing = 2;
            root.OutputList.m_verticalMaximum = -100;
            root.OutputList.Add(new OutputItemPfs(root) { OutputNo = "1", Name = "first", HorizontalInterval = 2, VerticalInterval = 3, Include = true, m_2DFilePath = "grid.dfs2", m_1DFilePath = "line.dfs1" });
            root.OutputList.Add(new OutputItemPfs(root) { OutputNo = "2", Name = "second", m_2DInclude = 0, m_2DSEL = 1, m_1DDepthTLOverall = 0 });

            // Loading from freshly saved text should leave the loaded root unmodified.
            var loaded = SetupFile.Load(SetupFile.Save(root));

            Assert.False(loaded.IsModified);
            Assert.Equal(root.Domain.ObjectID, loaded.Domain.ObjectID);
            Assert.Equal("domain, 1.dfs", loaded.Domain.m_DomianFile);
            Assert.Equal(new[] { 1, 3 }, loaded.Domain.SelectedItems);
            Assert.True(loaded.Domain.Touched);
            Assert.Equal(root.SpectralDiscretization.ObjectID, loaded.SpectralDiscretization.ObjectID);
            Assert.Equal(new object[] { 3, 100.0, 2000.0 }, new object[] { loaded.SpectralDiscretization.m_type, loaded.SpectralDiscretization.m_minFrequency, loaded.SpectralDiscretization.m_maxFrequency });
            var source = loaded.SoundSource;
            Assert.Equal(new object[] { -12.5, 2, 150.0, "spectrum.dfs0", 1, 210.0 }, new object[] { source.m_depth, source.m_type, source.m_SELConstant, source.m_spectrumFile, source.m_scaled, source.m_SEL });
            Assert.Equal(new[] { 1000.0, 2.0 }, new[] { loaded.RadialTransect.m_OverallDepth, loaded.RadialTransect.m_MinDepth });
            Assert.Equal(1, loaded.SolutionTechnique.m_type);
            var water = loaded.WaterPhase;
            Assert.Equal(new object[] { 1, 1480.0, "speed.dfs1", 1, 1, 0.5, 10.0, 30.0, 7.5, "atten.dfs1" }, new object[] { water.m_SoundSpeedFormat, water.m_SoundSpeed, water.m_VerticalProfileFile, water.m_AttenType, water.m_AttenFormat, water.m_Attenuation, water.m_Temperature, water.m_Salinity, water.m_pH, water.m_AttenVerticalProfileFile });
            Assert.Equal(new[] { 1, 2, 3 }, water.SelectedItemsAtten);

            Assert.Equal(2, loaded.SeaBedList.Count);
            // ObjectIDs are restored rather than regenerated, for layers and outputs as for the
            // parts above.
            Assert.Equal(new[] { root.SeaBedList[0].ObjectID, root.SeaBedList[1].ObjectID }, new[] { loaded.SeaBedList[0].ObjectID, loaded.SeaBedList[1].ObjectID });
            Assert.Equal("sand", loaded.SeaBedList[0].m_LayerName);
            var clay = loaded.SeaBedList[1];
            Assert.Equal(new object[] { "clay", 3.0, 1500.0, 1550.0, 0.2 }, new object[] { clay.m_LayerName, clay.m_LayerThickness, clay.m_Density, clay.m_CompressWaveSpeed, clay.m_CompressAttenuation });

            Assert.Equal(new[] { 25.0, 2.0, -100.0 }, new[] { loaded.OutputList.m_honrizontalSpacing, loaded.OutputList.m_verticalSpacing, loaded.OutputList.m_verticalMaximum });
            Assert.Equal(2, loaded.OutputList.Count);
            for (int i = 0; i < 2; i++)
            {
                OutputItemPfs saved = root.OutputList[i], output = loaded.OutputList[i];
                Assert.Equal(saved.ObjectID, output.ObjectID);
                Assert.Equal(new object[] { saved.OutputNo, saved.Name, saved.HorizontalInterval, saved.VerticalInterval, saved.Include, saved.m_2DInclude, saved.m_2DFilePath, saved.m_2DSEL, saved.m_1DFilePath, saved.m_1DDepthTLOverall },
                    new object[] { output.OutputNo, output.Name, output.HorizontalInterval, output.VerticalInterval, output.Include, output.m_2DInclude, output.m_2DFilePath, output.m_2DSEL, output.m_1DFilePath, output.m_1DDepthTLOverall });
            }
            // After a load, the first layer and the first output become the current items.
            Assert.Equal(loaded.SeaBedList[0].ObjectID, loaded.SeaBedList.CurrentObjectID);
            Assert.Equal(loaded.OutputList[0].ObjectID, loaded.OutputList.CurrentObjectID);

            // Loading again into the same setup replaces its outputs.
            SetupFile.Load(SetupFile.Save(root), loaded);
            // A count of 2 rather than 4 shows that the outputs already in the root were not kept
            // alongside the loaded ones.
            Assert.Equal(2, loaded.OutputList.Count);
        }
    }
}
