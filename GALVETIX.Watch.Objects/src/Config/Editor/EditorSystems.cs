/*
 * Builds six editor collections over the config tree, one per system kind. Each is given a factory
 * for new items, a license check, a defaults setter and the two converters between config objects
 * and tree payloads. The two performance-monitor collections also filter health systems by
 * AppType. PmAny sees health systems without such a filter and exists for validation. IsValid
 * dispatches a config to the collection matching its runtime type.
 */
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Base.Validations;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Shared.Status;

namespace GALVETIX.Watch.Objects.Config.Editor
{
    public class EditorSystems<TN> : IEditorSystems
    {
        /// <summary>
        /// getParentNode is called again for each collection. f turns a ConfigBase into a tree
        /// payload, and getC turns a payload back.
        /// </summary>
        public EditorSystems(ITree<TN> configTree, 
            Func<ITree<TN>, INode<TN>> getParentNode, 
            Func<ConfigBase, TN> f, 
            Func<TN, ConfigBase> getC)
        {
            // The creation lambda hands over the existing items as a list and unboxes the extra
            // argument as SystemTypes. An argument of any other type throws InvalidCastException.
            SystemGeneric = new EditorCollection<TN, ConfigSystemGeneric>(getParentNode(configTree),
                (e, o) => FactoryDefault.CreateSysGen(e.Enum(false).ToList(), (SystemTypes)o),
                FactoryDefault.LicenseCheckSysGen, r => { }, f, getC, FactoryDefault.SetDefaultsSysGen);

            Swift = new EditorCollection<TN, ConfigSwiftAgent>(getParentNode(configTree),
                (e, o) => FactoryDefault.CreateSwiftAgent(e.Enum(false)),
                FactoryDefault.LicenseCheckSwiftAgent, r => { }, f, getC, FactoryDefault.SetDefaultsSwiftAgent);


            CapMax = new EditorCollection<TN, ConfigCapMax>(getParentNode(configTree),
                (e, o) => FactoryDefault.CreateCapMax(e.Enum(false)),
                FactoryDefault.LicenseCheckCapMax, r => { }, f, getC, FactoryDefault.SetDefaultsCapMax);

            // Only health systems whose AppType is EnterprisePlus belong to this collection.
            PmEnterprise = new EditorCollection<TN, ConfigHealthSystem>(getParentNode(configTree),
                (e, o) => FactoryDefault.CreatePmEnterprise(e.Enum(false)),
                FactoryDefault.LicenseCheckPmEnterprise, 
                 _ => { }, f, getC, FactoryDefault.SetDefaultsPmEnterprise, x => x.AppType == HealthAppType.EnterprisePlus);

            PmWatch = new EditorCollection<TN, ConfigHealthSystem>(getParentNode(configTree),
                (e, o) => FactoryDefault.CreatePmWatch(e.Enum(false)),
                FactoryDefault.LicenseCheckPmWatch, 
                _ => { }, f, getC, FactoryDefault.SetDefaultsPmWatch, x => x.AppType == HealthAppType.WatchPerformanceMonitor);

            // The license check always passes, while creating an item or applying defaults throws
            // InvalidOperationException. This collection can validate health systems but cannot
            // add them.
            PmAny = new EditorCollection<TN, ConfigHealthSystem>(getParentNode(configTree),
                (e, o) => throw new InvalidOperationException(),
                x => true,
                _ => { }, f, getC,
                pm => throw new InvalidOperationException());
        }

        public IEditorCollection<ConfigSwiftAgent> Swift { get; }

        public IEditorCollection<ConfigCapMax> CapMax { get; }

        public IEditorCollection<ConfigSystemGeneric> SystemGeneric { get; }

        public IEditorCollection<ConfigHealthSystem> PmEnterprise { get; }

        public IEditorCollection<ConfigHealthSystem> PmWatch { get; }

        public IEditorCollection<ConfigHealthSystem> PmAny { get; }

        /// <summary>
        /// PmAny gets no Remove call here.
        /// </summary>
        public void RemoveAllSystems()
        {
            Swift.Remove(null);
            CapMax.Remove(null);
            SystemGeneric.Remove(null);

            PmEnterprise.Remove(null);
            PmWatch.Remove(null);
        }

        public ValidationResult IsValid(ConfigBase value)
        {
            var rs = new ValidationResult();

            // A disabled config skips every check and gets a freshly constructed result.
            if (!value.IsEnabled)
                return rs;

            // The out argument replaces rs with the collection's result. A config of none of the
            // listed types keeps the fresh result.
            if (value is ConfigSwiftAgent)
            {
                Swift.IsValid(value, out rs);
            }
            else if (value is ConfigCapMax || value is ConfigCapMaxElement)
            {
                CapMax.IsValid(value, out rs);
            }
            else if (value is ConfigSystemGeneric || 
                value is ConfigSystemGenericSite || 
                value is ConfigSystemGenericPeer)
            {
                SystemGeneric.IsValid(value, out rs);
            }
            else if (value is ConfigHealthSystem)
            {
                // Health systems of either app type are validated through the unfiltered PmAny
                // collection, not through PmEnterprise or PmWatch.
                PmAny.IsValid(value, out rs);
            }


            return rs;
        }
    }
}
