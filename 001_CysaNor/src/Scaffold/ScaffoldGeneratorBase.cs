using CysaNor.Entity.Core;
using CysaNor.IView;
using CysaNor.Model;

namespace CysaNor.Scaffold
{
    /// <summary>
    /// Lays a bind list (or a container list of bind lists) out as an editor of controls. The
    /// generators of this library build desktop controls, so the view type is Desktop.
    /// </summary>
    public abstract class ScaffoldGeneratorBase
    {
        protected BindList bindList;
        protected BindContainerList bindContainerList;
        protected IModelProxy modelProxy;
        protected ViewType viewType = ViewType.Desktop;

        protected ScaffoldGeneratorBase(IModelProxy pModelProxy, BindList pBindList, object pContainer)
        {
            modelProxy = pModelProxy;
            bindList = pBindList;
        }

        protected ScaffoldGeneratorBase(IModelProxy pModelProxy, BindContainerList pBindContainerList, object pContainer)
        {
            modelProxy = pModelProxy;
            bindContainerList = pBindContainerList;
        }

        /// <summary>
        /// The editor for one object, its controls filtered for the logged user.
        /// </summary>
        protected virtual object GetEditor(int pIdObject, int pIdUserLogged)
        {
            return GetEditor();
        }

        protected abstract object GetEditor();
    }
}
