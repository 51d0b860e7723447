/*
 * Shell component that supplies one in-memory settings storage holding dotPeek's default values,
 * exposed to the settings system both as a storage and as a mount point. The constructor first
 * mounts that storage as writable inside a temporary settings store and writes the defaults
 * through it. It then publishes the same storage under a new mount point without the write flag.
 * The defaults are written before the storage and mount point are added to the collections, so the
 * published storage already holds them.
 */
using JetBrains.Application.Environment.Helpers;
using JetBrains.Application.Settings;
using JetBrains.Application.Settings.Implementation;
using JetBrains.Application.Settings.Storage.DefaultBody;
using JetBrains.Application;
using JetBrains.DataFlow;
using JetBrains.Util.Logging;
using JetBrains.Application.UI.Help.ExceptionReport;
using JetBrains.Application.UI.Utils;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.Feature.Services.ExternalSource;
using JetBrains.ReSharper.Feature.Services.Daemon;
using JetBrains.ReSharper.Psi.ControlFlow;

namespace JetBrains.DotPeek.Options.Defaults
{
    [ShellComponent]
    public class DotPeekDefaultOptionsProvider : IProvider<Application.Settings.Storage.ISettingsStorage>, IProvider<ISettingsStorageMountPoint>
    {
        private readonly ICollectionEvents<Application.Settings.Storage.ISettingsStorage> myStorages;
        private readonly ICollectionEvents<ISettingsStorageMountPoint> myMountPoints;

        public DotPeekDefaultOptionsProvider(Lifetime lifetime, SettingsSchema settingsSchema, Application.DataContext.DataContexts dataContexts, Application.Threading.IThreading threading, Application.Settings.Logging.ISettingsLogger settingsLogger, SettingsChangeDispatch settingsChangeDispatch, SettingsStorageMountPoints.SelfCheckControl selfCheckControl, Application.Environment.RunsProducts.ProductConfigurations configurations)
        {
            myMountPoints = new CollectionEvents<ISettingsStorageMountPoint>(lifetime, "DotPeekDefaultSettingsMountPoints");
            myStorages = new CollectionEvents<Application.Settings.Storage.ISettingsStorage>(lifetime, "DotPeekDefaultSettingsMountPoints.Storages");

            // This one storage object backs both the temporary writable mount point and the
            // published one, so values written during filling remain in it.
            var storage = new SettingsStorageBase(lifetime, "dotPeek default options", Util.Logging.Logger.Interface);
            // Lifetimes.Using ends fillDefaultsLifetime when the lambda returns, which ends the
            // live context binding used for writing. The provider, the mount point set and the
            // store are created with the outer component lifetime.
            Lifetimes.Using(fillDefaultsLifetime =>
                {
                    var cache = new Provider<ISettingsStorageMountPoint>(lifetime, "WritableDotPeekDefaultOptions");
                    var mounts = new CollectionEvents<Application.Settings.IProvider<ISettingsStorageMountPoint>>(lifetime, "Mounts") { cache };
                    var mountPointProvider = new SettingsStorageMountPoints(lifetime, mounts, threading, settingsLogger, selfCheckControl);
                    // UseToWrite makes SetValue calls on this store land in the shared storage.
                    // This is the only mount point in the temporary store, at priority 1.0 and
                    // always available.
                    var memoryMountPoint = new SettingsStorageMountPoint(storage, SettingsStorageMountPoint.MountPath.Default, MountPointFlags.UseToWrite, 1.0, new IsAvailable(() => true));
                    cache.Items.Add(memoryMountPoint);
                    // ReSharper disable once AssignNullToNotNullAttribute
                    var settingsStore = new SettingsStore(lifetime, settingsSchema, mountPointProvider, dataContexts, null, settingsLogger, settingsChangeDispatch);
                    // ApplicationWide binds to the application-level context, so the defaults do
                    // not depend on any solution.
                    var contextBoundSettingsStore = settingsStore.BindToContextLive(fillDefaultsLifetime, ContextRange.ApplicationWide);
                    FillDefaults(contextBoundSettingsStore, configurations.IsInternalMode());
                });

            // Published without UseToWrite and under the AmbientStorage priority class, unlike the
            // 1.0 priority used while filling.
            var mountPoint = new SettingsStorageMountPoint(storage, SettingsStorageMountPoint.MountPath.Default, MountPointFlags.None, SettingsStorageMountPointPriorityClasses.AmbientStorage, IsAvailable.Always);
            myStorages.Add(storage);
            myMountPoints.Add(mountPoint);
        }

        private static void FillDefaults(IContextBoundSettingsStore settingsStore, bool isInInternalMode)
        {
            settingsStore.SetValue((SubmitToTrackerExceptionReportServiceSettings x) => x.PersistExceptions, false);
            settingsStore.SetValue((UserInterfaceSettings uis) => uis.UseVsIcons, true);
            settingsStore.SetValue((DecompilerSettings x) => x.DecompilerLegalNoticeAccepted, true);
            settingsStore.SetValue((ExternalSourcesSettings x) => x.NavigationMode, ExternalSourcesNavigationMode.AssemblyExplorerAndMetadataView);
            settingsStore.SetValue(HighlightingSettingsAccessor.ValueAnalysisMode, ValueAnalysisMode.Off);
        }

        /// <summary>
        /// The two explicit interface implementations return the collections filled in the
        /// constructor, each holding one item.
        /// </summary>
        ICollectionEvents<Application.Settings.Storage.ISettingsStorage> IProvider<Application.Settings.Storage.ISettingsStorage>.Items
        {
            get { return myStorages; }
        }

        ICollectionEvents<ISettingsStorageMountPoint> IProvider<ISettingsStorageMountPoint>.Items
        {
            get { return myMountPoints; }
        }
    }
}
