/*
 * Hands out editors for systems, and for the sites, peers and CapMax elements under a parent of
 * type T. T is declared contravariant, so an IEditorConfig<object> can be used wherever an
 * IEditorConfig<string> is expected.
 */
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Config.Base.Validations;
using GALVETIX.Watch.Objects.Config.Mototrbo;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.Objects.EngineMirroredObjects;

namespace GALVETIX.Watch.Objects.Config.Editor
{
    public interface IEditorConfig<in T>
    {
        IEditorSystems EditSystems();

        IEditorCollection<ConfigSystemGenericSite> EditSystemGenericSite(T sys);

        IEditorCollection<ConfigSystemGenericPeer> EditSystemGenericPeer(T sysOrSite);

        IEditorCollection<ConfigCapMaxElement> EditCapMaxElement(T max, ApplicationTypes type);

        IEditorCollection<ConfigCapMaxPeer> EditCapMaxPeer(T site);
    }
}
