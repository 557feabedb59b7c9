// Stand-in for the platform's custom resolution plug-in contracts (CustomResolutionsTypes) and their
// loader (CustomResolutionsManager): plug-ins are COM classes found by their class id.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace CustomResolutionsTypes
{
    public enum EPriceScaleType
    {
        psTraditionalivan, psFraction, psDecimal
    }

    public interface IPriceScale
    {
        double PointValue { get; set; }
        int MinMovement { get; set; }
        EPriceScaleType PriceScaleType { get; }
        string PriceToString(double Price, bool bSplitGroup = false);
        double PriceFromString(string PriceString);
    }

    public interface IParams
    {
        void SetValue(int lValueID, object vValue);
        void GetValue(int lValueID, out object vValue);
    }

    /// <summary>The settings panel of a custom resolution plug-in.</summary>
    public interface ICustomResolutionPluginSettings
    {
        void CreatePanel(IntPtr hParent, out IntPtr hPanel, IParams parameters, IPriceScale priceScale);
        bool ValidatePanel();
    }
}

namespace CustomResolutionsManager
{
    using CustomResolutionsTypes;

    public class Manager
    {
        private readonly Dictionary<Guid, Type> plugins = new Dictionary<Guid, Type>();

        /// <summary>Registers the plug-in settings classes (with a Guid) of the loaded assemblies.</summary>
        public void LoadAll()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = assembly.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                // A type whose fields need an assembly that is missing here (WPF under Mono) is skipped.
                foreach (var type in types.Where(t => { try { return t.IsClass && !t.IsAbstract && typeof(ICustomResolutionPluginSettings).IsAssignableFrom(t) && t.IsDefined(typeof(GuidAttribute), false); } catch (TypeLoadException) { return false; } }))
                    plugins[type.GUID] = type;
            }
        }

        /// <summary>Creates the plug-in with this class id: a loaded one, else a registered COM class; null when none.</summary>
        public void GetInstanceByGuid(string guid, out object instance)
        {
            instance = null;
            Guid id;
            if (!Guid.TryParse(guid, out id)) return;
            Type type;
            if (!plugins.TryGetValue(id, out type))
            {
                try { type = Type.GetTypeFromCLSID(id, false); } catch (Exception) { type = null; }
            }
            if (type == null) return;
            try { instance = Activator.CreateInstance(type); } catch (Exception) { instance = null; }
        }
    }
}
