/*
 * Builds the whole setup tree: the constructor creates one object per setup part and adds each as
 * a child in a fixed order, keeping typed references for direct access. It targets EngineUAS and
 * tracks an IsModified flag. List removals and property setters raise that flag, and Load and Save
 * reset it.
 */
using LANNOLOR.SetupEditorEx.Data;
using System;

namespace LANNOLOR.UA.Data
{
    public class RootPfs: LannolorSePfsGlobalBase
    {
        private bool m_isModified = false;
        /// <summary>
        /// Set by Load before the base load runs and kept afterwards; it stays at its default until
        /// the first Load.
        /// </summary>
        internal IntPtr RootHandle { get; private set; }
        public DomainPfs Domain { get; private set; }
        public IntroductionPfs Introduction { get; private set; }
        public SimulationDummyPfs SimulationDummy { get; private set; }
        public SpectralDiscretizationPfs SpectralDiscretization { get; private set; }
        public SoundSourcePfs SoundSource { get; private set; }
        public RadialTransectPfs RadialTransect { get; private set; }
        public SolutionTechniquePfs SolutionTechnique { get; private set; }
        public WaterPhasePfs WaterPhase { get; private set; }
        public SeabedListPfs SeaBedList { get; private set; }
        public OutputListPfs OutputList { get; private set; }

        public bool IsModified
        {
            get { return m_isModified;}
            set { m_isModified = value; }
        }


        public RootPfs()
        {
            TargetName = "EngineUAS";
            IsModified = false;
            // Each assignment inside AddChild both stores the typed property and registers the
            // child, so the two always refer to the same object.
            this.AddChild(Introduction = new IntroductionPfs(this));
            this.AddChild(Domain = new DomainPfs(this));
            this.AddChild(SpectralDiscretization = new SpectralDiscretizationPfs(this));
            this.AddChild(SoundSource = new SoundSourcePfs(this));
            this.AddChild(RadialTransect = new RadialTransectPfs(this));
            this.AddChild(SolutionTechnique = new SolutionTechniquePfs(this));
            this.AddChild(WaterPhase = new WaterPhasePfs(this));
            this.AddChild(SeaBedList = new SeabedListPfs(this));
            this.AddChild(OutputList = new OutputListPfs(this));
            this.AddChild(SimulationDummy = new SimulationDummyPfs(this));
        }

        public override void Load(IntPtr pfsHandle)
        {
            RootHandle = pfsHandle;

            base.Load(pfsHandle);

            // Cleared after loading so the freshly read setup is not reported as changed, whatever
            // was flagged during the load.
            IsModified = false;
        }

        public override void Save(IntPtr pfsRoot)
        {
            base.Save(pfsRoot);

            // Cleared after saving because the in-memory setup now matches what was written.
            IsModified = false;
        }
    }
}
