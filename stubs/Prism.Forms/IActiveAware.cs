// Stand-in for Prism (Prism.Core / Prism.Forms; not the package itself): contracts in the Prism namespace.
using System;
using Prism.Ioc;

namespace Prism
{
    /// <summary>A page or view model told whether it is the selected tab.</summary>
    public interface IActiveAware
    {
        bool IsActive { get; set; }
        event EventHandler IsActiveChanged;
    }

    /// <summary>The platform head's registrations, made before the application's own.</summary>
    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }
}

namespace Prism.AppModel
{
    /// <summary>A page or view model told when the application goes to sleep or resumes while it is shown.</summary>
    public interface IApplicationLifecycleAware
    {
        void OnResume();
        void OnSleep();
    }
}
