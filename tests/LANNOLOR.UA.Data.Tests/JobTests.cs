/*
 * Exercises job-level behaviour on a fresh RootPfs. It checks validation messages headed by the
 * title passed in, how output list edits move the current selection and the modified flag, and the
 * page class names each part reports for a dialog id.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace LANNOLOR.UA.Data.Tests
{
    public class JobTests
    {
        [Fact]
        public void ValidateAddsTheResourceMessageWithTheTitleAsHead()
        {
            var root = new RootPfs();
            var errors = new List<string>();
            // Raising the minimum to 600 puts it above the default maximum, which the expected
            // spectral message confirms.
            root.SpectralDiscretization.m_minFrequency = 600;

            Assert.False(root.Domain.ValidateData("Domain", errors, 0));
            Assert.False(root.SpectralDiscretization.ValidateData("Spectral Discretization", errors, 0));

            // Both calls append to one list in call order. The domain message embeds the head
            // passed in, while the spectral one wraps it in "In control: ...".
            Assert.Equal(new[] { "The file path on Domain can not be empty.", "In control: Spectral Discretization. Minimum frequency is greater than maximum frequency." }, errors);
        }

        [Fact]
        public void EditingOutputsTracksTheSelectionAndModified()
        {
            var root = new RootPfs();
            var output = new OutputItemPfs(root);

            // Adding an output makes it the list's current item, and the Guid indexer finds it by
            // ObjectID.
            root.OutputList.Add(output);
            Assert.Equal(output.ObjectID, root.OutputList.CurrentObjectID);
            Assert.Same(output, root.OutputList[output.ObjectID]);

            // Setting 1 leaves the root unmodified while 4 marks it, so the test pins which
            // assignment counts as a change.
            output.HorizontalInterval = 1;
            Assert.False(root.IsModified);
            output.HorizontalInterval = 4;
            Assert.True(root.IsModified);

            // The flag is cleared first so the assertion below shows that Remove itself sets it.
            // Remove also resets the current id to Guid.Empty, and the indexer then yields null
            // for the removed id.
            root.IsModified = false;
            Assert.True(root.OutputList.Remove(output));
            Assert.Equal(Guid.Empty, root.OutputList.CurrentObjectID);
            Assert.True(root.IsModified);
            Assert.Null(root.OutputList[output.ObjectID]);
        }

        [Fact]
        public void PartsNameTheirPagesAndOtherIdsFallBackToTheBaseNames()
        {
            var root = new RootPfs();

            // Dialog id 0 names each part's own page, matched here in the order the RootPfs parts
            // are listed.
            Assert.Equal(
                new[] { "UserControlIntroduction", "UserControlDomain", "UserControlSpectralDiscretization", "UserControlSoundSource", "UserControlRadialTransect", "UserControlSolutionTechnique", "UserControlWaterPhase", "UserControlSeabed", "UserControlOutputs", "UserControlOutputItem" },
                new[] { root.Introduction.GetDlgRuntimeClassName(0), root.Domain.GetDlgRuntimeClassName(0), root.SpectralDiscretization.GetDlgRuntimeClassName(0), root.SoundSource.GetDlgRuntimeClassName(0), root.RadialTransect.GetDlgRuntimeClassName(0), root.SolutionTechnique.GetDlgRuntimeClassName(0), root.WaterPhase.GetDlgRuntimeClassName(0), root.SeaBedList.GetDlgRuntimeClassName(0), root.OutputList.GetDlgRuntimeClassName(0), new OutputItemPfs(root).GetDlgRuntimeClassName(0) });
            // Dialog id 1 on the parts and id 0 on a seabed layer give TabularControlBase. The
            // property view for id 0 gives PropertyControlBase.
            Assert.All(new[] { root.Domain.GetDlgRuntimeClassName(1), root.SpectralDiscretization.GetDlgRuntimeClassName(1), root.SeaBedList.GetDlgRuntimeClassName(1), root.SeaBedList[0].GetDlgRuntimeClassName(0) }, name => Assert.Equal("TabularControlBase", name));
            Assert.All(new[] { root.Domain.GetPropertyViewRuntimeClassName(0), root.SeaBedList.GetPropertyViewRuntimeClassName(0) }, name => Assert.Equal("PropertyControlBase", name));
        }
    }
}
