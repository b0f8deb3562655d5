namespace LorlaRel.NDK
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;

    /// <summary>
    /// File types for the lists of supported files (GisSupportedFiles). The values are flags
    /// and, at the same time, the ordinals of the members of Set&lt;DRAROVEL_FileType&gt;.
    /// </summary>
    [Flags]
    public enum DRAROVEL_FileType
    {
        /// <summary>All file types.</summary>
        gisFileTypeAll = 1,
        /// <summary>Project files.</summary>
        gisFileTypeProject = 2,
        /// <summary>Vector files.</summary>
        gisFileTypeVector = 4,
        /// <summary>Pixel (image) files.</summary>
        gisFileTypePixel = 8,
        /// <summary>Grid files.</summary>
        gisFileTypeGrid = 16
    }

    /// <summary>
    /// Kind of layer a registered driver creates.
    /// </summary>
    public enum DRAROVEL_RegisteredLayerType
    {
        /// <summary>Vector layer.</summary>
        gisRegisteredLayerTypeVector = 0,
        /// <summary>Pixel (image) layer.</summary>
        gisRegisteredLayerTypePixel = 1,
        /// <summary>Grid layer.</summary>
        gisRegisteredLayerTypeGrid = 2,
        /// <summary>Project or other compound layer.</summary>
        gisRegisteredLayerTypeProject = 3
    }

    /// <summary>
    /// Where the data of a registered driver are kept.
    /// </summary>
    public enum DRAROVEL_RegisteredFormatType
    {
        /// <summary>Local file.</summary>
        gisRegisteredFormatTypeLocal = 0,
        /// <summary>Database.</summary>
        gisRegisteredFormatTypeDatabase = 1,
        /// <summary>Network service.</summary>
        gisRegisteredFormatTypeNetwork = 2
    }

    /// <summary>
    /// Operations a registered driver supports. The values are flags and, at the same time,
    /// the ordinals of the members of Set&lt;DRAROVEL_RegisteredOperationType&gt;.
    /// </summary>
    [Flags]
    public enum DRAROVEL_RegisteredOperationType
    {
        /// <summary>Layers can be read.</summary>
        gisRegisteredOperationTypeRead = 1,
        /// <summary>Layers can be written (saved, imported into).</summary>
        gisRegisteredOperationTypeWrite = 2,
        /// <summary>New layers can be created.</summary>
        gisRegisteredOperationTypeCreate = 4,
        /// <summary>Shapes can be merged into existing layers.</summary>
        gisRegisteredOperationTypeMerge = 8
    }

    /// <summary>
    /// One registered layer driver.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_RegistredLayer
    {
        /// <summary>Name of the driver for internal management.</summary>
        public string DriverName;
        /// <summary>Description of the driver.</summary>
        public string DriverInfo;
        /// <summary>Metaclass of the layer; null if registered by type.</summary>
        public DRAROVEL_LayerAbstract.MetaClass LayerClass;
        /// <summary>Type of the layer (or of its metaclass).</summary>
        public Type LayerClassEx;
        /// <summary>File extensions separated by ';' (e.g. ".shp;.shpz").</summary>
        public string Extensions;
        /// <summary>Kind of layer.</summary>
        public DRAROVEL_RegisteredLayerType LayerType;
        /// <summary>Kind of storage.</summary>
        public DRAROVEL_RegisteredFormatType FormatType;
        /// <summary>Supported operations.</summary>
        public Set<DRAROVEL_RegisteredOperationType> Operations;
        /// <summary>Priority; a lower number means a higher priority.</summary>
        public int Priority;
        /// <summary>Driver is listed among the common formats.</summary>
        public bool Common;

        /// <summary>
        /// Create a new layer of the driver.
        /// </summary>
        /// <returns>new layer or null if the driver cannot create one</returns>
        public DRAROVEL_LayerAbstract CreateLayer()
        {
            if (LayerClass != null)
                return LayerClass.@new() as DRAROVEL_LayerAbstract;

            if (LayerClassEx == null)
                return null;

            Type metaType = null;
            if (typeof(DRAROVEL_LayerAbstract).IsAssignableFrom(LayerClassEx))
            {
                // A layer class is created through the metaclass it declares itself, or through
                // its constructor when it declares none.
                Type nested = LayerClassEx.GetNestedType("MetaClass", BindingFlags.Public | BindingFlags.NonPublic);
                if ((nested != null) && typeof(DRAROVEL_LayerAbstract.MetaClass).IsAssignableFrom(nested))
                    metaType = nested;
                else
                    return Activator.CreateInstance(LayerClassEx) as DRAROVEL_LayerAbstract;
            }
            else if (typeof(DRAROVEL_LayerAbstract.MetaClass).IsAssignableFrom(LayerClassEx))
                metaType = LayerClassEx;

            if (metaType == null)
                return null;

            DRAROVEL_LayerAbstract.MetaClass meta = null;
            PropertyInfo inst = metaType.GetProperty("Instance",
                BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
            if (inst != null)
                meta = inst.GetValue(null, null) as DRAROVEL_LayerAbstract.MetaClass;
            if (meta == null)
                meta = Activator.CreateInstance(metaType) as DRAROVEL_LayerAbstract.MetaClass;
            if (meta == null)
                return null;
            return meta.@new() as DRAROVEL_LayerAbstract;
        }

        /// <summary>
        /// Name of the layer class the driver creates.
        /// </summary>
        public string ClassName
        {
            get
            {
                if (LayerClass != null)
                    return LayerClass.ActualType.Name;
                if (LayerClassEx == null)
                    return "";
                if (typeof(DRAROVEL_LayerAbstract.MetaClass).IsAssignableFrom(LayerClassEx) &&
                    (LayerClassEx.DeclaringType != null))
                    return LayerClassEx.DeclaringType.Name;
                return LayerClassEx.Name;
            }
        }

        /// <summary>
        /// True if one of the extensions of the driver fits the extension of a path.
        /// </summary>
        /// <param name="_ext">extension with the leading dot, e.g. ".shp"</param>
        public bool FitsExtension(string _ext)
        {
            if (__Global.IsStringEmpty(_ext) || __Global.IsStringEmpty(Extensions))
                return false;
            foreach (string tok in Extensions.Split(';'))
            {
                string e = tok.Trim();
                if (e.StartsWith("*"))
                    e = e.Substring(1);
                if (e.Length == 0)
                    continue;
                if (!e.StartsWith("."))
                    e = "." + e;
                if (string.Compare(e, _ext, StringComparison.OrdinalIgnoreCase) == 0)
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Access to the layer registry (the registered drivers).
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_RegistredLayers : IDisposable
    {
        /// <summary>
        /// Create a registry accessor; the built-in drivers are registered on first use.
        /// </summary>
        public DRAROVEL_RegistredLayers()
        {
            __Global.SelfRegisterLayers();
        }

        /// <summary>
        /// Nothing is owned: the registered drivers stay registered.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Create a layer. The driver is found by the extension of _path (drivers in priority
        /// order, each asked through PreRecognize whether it can open the path) or, when no
        /// extension fits, by a driver or class name equal to _name.
        /// </summary>
        /// <param name="_name">layer name, or the name of a driver / layer class</param>
        /// <param name="_path">path of the layer data; may be empty</param>
        /// <returns>new layer (not opened) or null if no driver fits</returns>
        public DRAROVEL_LayerAbstract CreateLayer(string _name, string _path)
        {
            DRAROVEL_ObjectList lst = __Global.lstRegisteredLayers;
            DRAROVEL_LayerAbstract layer;
            DRAROVEL_RegistredLayer rl;
            string name = _name ?? "";
            string path = _path ?? "";

            if (lst == null)
                return null;

            string ext = "";
            if (!__Global.IsStringEmpty(path))
                ext = System.IO.Path.GetExtension(path);

            if (!__Global.IsStringEmpty(ext))
            {
                for (int i = 0; i < lst.Count; i++)
                {
                    rl = lst[i] as DRAROVEL_RegistredLayer;
                    if ((rl == null) || !rl.FitsExtension(ext))
                        continue;
                    if (!Set<DRAROVEL_RegisteredOperationType>.op_In(
                            DRAROVEL_RegisteredOperationType.gisRegisteredOperationTypeRead, rl.Operations))
                        continue;

                    layer = createChecked(rl, path);
                    if (layer == null)
                        continue;

                    if (!__Global.IsStringEmpty(name))
                        layer.Name = name;
                    return layer;
                }
            }

            if (__Global.IsStringEmpty(name))
                return null;

            for (int i = 0; i < lst.Count; i++)
            {
                rl = lst[i] as DRAROVEL_RegistredLayer;
                if (rl == null)
                    continue;
                if ((string.Compare(rl.ClassName, name, StringComparison.OrdinalIgnoreCase) != 0) &&
                    (string.Compare(rl.DriverName, name, StringComparison.OrdinalIgnoreCase) != 0))
                    continue;

                layer = rl.CreateLayer();
                if (layer == null)
                    continue;
                layer.Path = path;
                return layer;
            }

            return null;
        }

        /// <summary>
        /// Create a layer of a driver and let it confirm (PreRecognize) that it can open the
        /// path; a layer which refuses is freed.
        /// </summary>
        private static DRAROVEL_LayerAbstract createChecked(DRAROVEL_RegistredLayer _rl, string _path)
        {
            DRAROVEL_LayerAbstract layer = _rl.CreateLayer();
            if (layer == null)
                return null;

            string newPath = _path;
            bool ok;
            try
            {
                ok = layer.PreRecognize(_path, ref newPath);
            }
            catch (Exception)
            {
                ok = false;
            }

            if (!ok)
            {
                object obj = layer;
                __Global.FreeObject(ref obj);
                return null;
            }

            if (__Global.IsStringEmpty(newPath))
                newPath = _path;
            layer.Path = newPath;
            return layer;
        }
    }
}
