/*
 * Writes and reads the whole underwater acoustic simulation as one nested section tree by handing
 * each part to the sub-object held on root. WriteData opens a named section for each part, lets
 * that part write its keys through its public Dummy wrapper, and then closes the section. Seabed
 * layers and outputs become numbered child sections under their list's own section. ReadData looks
 * up the same names in the same nesting, so the section names and their shape must stay identical
 * in both methods for a file to round-trip.
 */
using System;

namespace LANNOLOR.UA.Data
{
    public class SimulationDummyPfs : UAObjectBase
    {
        public SimulationDummyPfs(RootPfs controller)
            : base(controller)
        {
            SectionName = "UNDERWATER_ACOUSTIC_SIMULATION";
            // Page 0 gets an empty title and is set not visible; the object only supplies the
            // outer section that holds the parts.
            SetTitle(0, "");
            SetVisible(0, false);
        }
        protected override void WriteData(IntPtr pfsRoot)
        {
            base.WriteData(pfsRoot);
            PfsAddSection(pfsRoot, "SPECTRAL_DISCRETIZATION");
            root.SpectralDiscretization.WriteDataDummy(pfsRoot);
            PfsEndSection(pfsRoot);

            PfsAddSection(pfsRoot, "SOUND_SOURCE");
            root.SoundSource.WriteDataDummy(pfsRoot);
            PfsEndSection(pfsRoot);

            PfsAddSection(pfsRoot, "RADIAL_TRANSECTS");
            root.RadialTransect.WriteDataDummy(pfsRoot);
            PfsEndSection(pfsRoot);

            PfsAddSection(pfsRoot, "SOLUTION_TECHNIQUE");
            root.SolutionTechnique.WriteDataDummy(pfsRoot);
            PfsEndSection(pfsRoot);

            PfsAddSection(pfsRoot, "WATER_PHASE");
            root.WaterPhase.WriteDataDummy(pfsRoot);
            PfsEndSection(pfsRoot);

            PfsAddSection(pfsRoot, "SEABED");
            // The list writes its own keys inside SEABED before the layers, and the section stays
            // open so that each LAYER_i is nested inside it; it is closed only after the loop.
            root.SeaBedList.WriteDataDummy(pfsRoot);

            for (int i = 0; i < root.SeaBedList.Count; i++)
            {
                // Layer sections are numbered from 0, so three layers give LAYER_0, LAYER_1 and
                // LAYER_2; ReadData builds the same names, so both must use the same numbering
                // base.
                PfsAddSection(pfsRoot, string.Format("LAYER_{0}", i));
                root.SeaBedList[i].WriteDataDummy(pfsRoot);
                PfsEndSection(pfsRoot);
            }

            PfsEndSection(pfsRoot);//SEABED

            PfsAddSection(pfsRoot, "OUTPUTS");
            root.OutputList.WriteDataDummy(pfsRoot);

            for (int i = 0; i < root.OutputList.Count; i++)
            {
                PfsAddSection(pfsRoot, string.Format("OUTPUT_{0}", i));
                root.OutputList[i].WriteDataDummy(pfsRoot);
                PfsEndSection(pfsRoot);
            }

            PfsEndSection(pfsRoot);//OUTPUTS
        }

        protected override void ReadData(IntPtr pfsHandle)
        {
            base.ReadData(pfsHandle);
            // Each part is read from the section handle found under the name WriteData used, and
            // the handle is passed on without being checked here.
            IntPtr hSpectralDiscretizationSection = PfsGetSection(pfsHandle, "SPECTRAL_DISCRETIZATION", 1);
            root.SpectralDiscretization.ReadDataDummy(hSpectralDiscretizationSection);

            IntPtr hSoundSourceSection = PfsGetSection(pfsHandle, "SOUND_SOURCE", 1);
            root.SoundSource.ReadDataDummy(hSoundSourceSection);

            IntPtr hRadialTransectsSection = PfsGetSection(pfsHandle, "RADIAL_TRANSECTS", 1);
            root.RadialTransect.ReadDataDummy(hRadialTransectsSection);

            IntPtr hSolutionTechniqueSection = PfsGetSection(pfsHandle, "SOLUTION_TECHNIQUE", 1);
            root.SolutionTechnique.ReadDataDummy(hSolutionTechniqueSection);

            IntPtr hWaterPhaseSection = PfsGetSection(pfsHandle, "WATER_PHASE", 1);
            root.WaterPhase.ReadDataDummy(hWaterPhaseSection);

            IntPtr hSeabedSection = PfsGetSection(pfsHandle, "SEABED", 1);
            // The list reads first, so the loop below uses the Count that this read leaves behind;
            // layer sections are looked up under the SEABED handle rather than the root, which
            // matches how they were nested on write.
            root.SeaBedList.ReadDataDummy(hSeabedSection);

            for (int i = 0; i < root.SeaBedList.Count; i++)
            {
                string layerName = string.Format("LAYER_{0}", i);
                IntPtr hLayerIdSection = PfsGetSection(hSeabedSection, layerName, 1);
                root.SeaBedList[i].ReadDataDummy(hLayerIdSection);
            }
            // The lists are rebuilt after their own Load selected an item, so the first loaded
            // item is selected again here.
            root.SeaBedList.CurrentObjectID = root.SeaBedList.Count > 0 ? root.SeaBedList[0].ObjectID : Guid.Empty;

            IntPtr hOutputsSection = PfsGetSection(pfsHandle, "OUTPUTS", 1);
            // Same pattern as the seabed list: list keys first, then OUTPUT_i under the OUTPUTS
            // handle, and then the first output becomes current, or Guid.Empty when the list is
            // empty.
            root.OutputList.ReadDataDummy(hOutputsSection);

            for (int i = 0; i < root.OutputList.Count; i++)
            {
                string outputName = string.Format("OUTPUT_{0}", i);
                IntPtr hOutputSection = PfsGetSection(hOutputsSection, outputName, 1);
                root.OutputList[i].ReadDataDummy(hOutputSection);
            }
            root.OutputList.CurrentObjectID = root.OutputList.Count > 0 ? root.OutputList[0].ObjectID : Guid.Empty;
        }
    }
}
