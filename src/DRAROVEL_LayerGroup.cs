namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Layer standing for a group of the layer hierarchy (a legend group). It holds no data:
    /// it carries the settings of the group (caption, collapsed and hidden state) to and from
    /// the group section of the viewer's project file.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_LayerGroup : DRAROVEL_LayerAbstract
    {
        /// <summary>
        /// Create a group layer.
        /// </summary>
        public DRAROVEL_LayerGroup()
            : base()
        {
            ParamsList.SetUp(new DRAROVEL_ParamsSection());
        }

        /// <summary>
        /// Project file of the viewer, which holds the group sections; null if there is none.
        /// </summary>
        private DRAROVEL_Ini projectFile()
        {
            DRAROVEL_Viewer vwr = Viewer;
            if (vwr == null)
                return null;
            return vwr.ProjectFile;
        }

        /// <summary>
        /// Read the settings of the group from its section of the project file.
        /// </summary>
        public override void ReadConfig()
        {
            DRAROVEL_Ini ini = projectFile();
            if ((ini == null) || !UseConfig)
                return;
            ini.SetGroup(this);
            applyConfigOptions(ini);
        }

        /// <summary>
        /// Write the settings of the group to its section of the project file.
        /// </summary>
        public override void WriteConfig()
        {
            DRAROVEL_Ini ini = projectFile();
            if ((ini == null) || !UseConfig)
                return;
            ini.SetGroup(this);
            storeConfigOptions(ini);
        }

        /// <summary>
        /// Metaclass of the layer.
        /// </summary>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_LayerGroup.MetaClass.Instance;
        }

        /// <summary>
        /// Class information of DRAROVEL_LayerGroup.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public new class MetaClass : DRAROVEL_LayerAbstract.MetaClass
        {
            internal static new readonly MetaClass fInstance = new MetaClass();

            /// <summary>Static instance of the class.</summary>
            public static new MetaClass Instance { get { return fInstance; } }

            /// <inheritdoc/>
            public override Type ActualType { get { return typeof(DRAROVEL_LayerGroup); } }

            /// <inheritdoc/>
            public override object @new() { return new DRAROVEL_LayerGroup(); }
        }
    }
}
