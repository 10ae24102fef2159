/*
 * Base WPF application for the frame generator, built on Prism with the Unity container. OnStartup
 * fills ProgramInformation from the derived class's product configuration and hooks the crash
 * handler. It then calls Prism's base startup, which runs RegisterRequiredTypes, CreateShell and
 * OnInitialized in that order. Only after that does it subscribe to Exit and create the instance
 * and memory guard. The container gets shared singleton view models for message strips and
 * progress bars, the debug tool screen, and whatever the derived class registers. Exit saves the
 * user settings and releases the guard.
 */
using TelbeRen.FrameGeneratorWpfBase.Properties;
using TelbeRen.FrameGeneratorWpfBase.Views;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.UserInteraction;
using TelbeRen.DormeDor.Logging;
using TelbeRen.DormeDor.UserInterface;
using TelbeRen.WpfUtilities.Constants;
using TelbeRen.WpfUtilities.Services;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Unity;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Unity;

namespace TelbeRen.FrameGeneratorWpfBase
{
    public abstract class ApplicationBase : PrismApplication
	{
		private Window m_LaunchWindow;
		private ApplicationGuard m_Guard;

		/// <summary>
		/// Derived applications override this to switch the debug tool file extension; the default
		/// is ".dts".
		/// </summary>
		[Description("Debug tool extension .dts or .gtdt")]
		public virtual string DebugToolExtension { get; set; } = ".dts";

		protected abstract ProductConfiguration GetJsonInformation();
		public static new ApplicationBase Current => (ApplicationBase)Application.Current;
		private AutoResetEvent WaitForCreation { get; set; }

		protected override void OnStartup(StartupEventArgs e)
		{
			// This runs before base.OnStartup, so the program type and configuration are already
			// set when Prism registers types, builds the shell and runs OnInitialized.
			ProgramInformation.ProgramType = ProgramTypeE.ResonanceDetection;
			ProgramInformation.Setup(GetJsonInformation());

			// Subscribed before base.OnStartup, so the handler is already in place when the shell
			// and its view models are created.
			DispatcherUnhandledException += ApplicationBase_DispatcherUnhandledException;

			base.OnStartup(e);
			// Exit is subscribed only after base.OnStartup returns. m_Guard is assigned just
			// below, so the Exit handler's Dispose runs on a field that was set by the time
			// OnStartup completed.
			Exit += ApplicationBase_Exit;

			// Avoid two instances
			m_Guard = new ApplicationGuard(enableInstanceGuard: true, enableMemoryGuard: true);
        }

        private void ApplicationBase_Exit(object sender, ExitEventArgs e)
		{
			Settings.Default.Save();
			// Releases the instance and memory guard created at the end of OnStartup.
			m_Guard.Dispose();
		}

        protected override void OnInitialized()
		{
			base.OnInitialized();

			// Logging is set up before the license dialog, so problems during license selection
			// can already be written to the log.
			InitLogFileWriter();

			#region Initialize software key / license file shall be used
			VFFeatureManager.Instance.ShowLicenseSelectionDialogIfNecessary();
            #endregion
        }


        protected override Window CreateShell()
		{
			// Set before LaunchWindow is resolved, so the window and its bindings format numbers
			// and dates with the invariant culture. The Default* settings cover threads created
			// later, and the CurrentThread settings cover the UI thread already running.
			SetInvariantCulture();

			m_LaunchWindow = Container.Resolve<LaunchWindow>();
			return m_LaunchWindow;
		}

		private static void SetInvariantCulture()
		{
			var culture = CultureInfo.InvariantCulture;

			CultureInfo.DefaultThreadCurrentCulture = culture;
			CultureInfo.DefaultThreadCurrentUICulture = culture;
			System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
		}


        protected abstract void RegisterStandardRelatedRequiredTypes(IContainerRegistry containerRegistry);

		protected override void RegisterRequiredTypes(IContainerRegistry containerRegistry)
		{
			base.RegisterRequiredTypes(containerRegistry);

			// MessageBoxesViewModel is registered as itself and the interface resolves through that
			// registration, so both lookups share the one singleton. ProgressBarViewModel is handled
			// the same way.
			containerRegistry.GetContainer().RegisterFactory<General.MessageBox.IMessageStripAggregator>(c => c.Resolve(typeof(ViewModels.MessageBoxesViewModel)));
			containerRegistry.RegisterSingleton<ViewModels.MessageBoxesViewModel>();
			containerRegistry.GetContainer().RegisterFactory<IProgressBar>(c => c.Resolve(typeof(ViewModels.ProgressBarViewModel)));
			// Unlike the two view models, the logger progress bar interface maps straight to its
			// own singleton implementation.
			containerRegistry.RegisterSingleton<ILoggerProgressBar, WpfUtilities.VFLoggerProgressBar>();
			containerRegistry.RegisterSingleton<ViewModels.ProgressBarViewModel>();

			// The debug tool is this base's own screen; the connection and standard screens come
			// from the derived registrations.
			containerRegistry.RegisterForNavigation<DebugToolMainView>(Constants.DebugToolMainView);

			// The derived hook runs after the base registrations. With Unity the later
			// registration for a type wins, so a derived class can replace any of the mappings
			// above.
			RegisterStandardRelatedRequiredTypes(containerRegistry);

			// This is registered here, before OnInitialized runs, so the catch path in
			// InitLogFileWriter can already show a message through Services.UserInteraction.
			Services.RegisterUserInteraction(new VisualUserInteraction());
		}

		/// <summary>
		/// Left empty, so no modules are loaded from a catalog; every view and service comes from
		/// the container registrations.
		/// </summary>
		protected override void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
		{
        }

        private void ShowSplash()
		{
			//Make sure we close our Splash. Because we could send an message while we are strting up another Splash.
			Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => { Container.Resolve<IEventAggregator>().GetEvent<WpfUtilities.Events.CloseSplashEvent>().Publish(); }));

			WaitForCreation = new AutoResetEvent(false);
			var splashThread = new Thread(() =>
			{
				Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
				{
					var splash = Container.Resolve<Splash>();
					Container.Resolve<IEventAggregator>().GetEvent<WpfUtilities.Events.CloseSplashEvent>().Subscribe(() => { splash.Dispatcher.BeginInvoke(new Action(splash.Close)); m_LaunchWindow.Activate(); }, ThreadOption.PublisherThread, true);
					splash.Show();
					WaitForCreation.Set();
				}));

				Dispatcher.Run();
			});

			//Name of splash thread
			splashThread.Name = "Splash Thread";
			splashThread.IsBackground = true;
			splashThread.SetApartmentState(ApartmentState.STA);
			splashThread.Start();

			WaitForCreation.WaitOne();
		}

        private void InitLogFileWriter()
        {
            try
            {
                Debug.Assert(VFDirectories.Application != null);
                // If initialization throws, the exception is logged as critical and shown as a
                // warning, and startup continues. Debug.Assert is only evaluated in debug builds.
                VFLogger.Instance.InitializeLogging(null);
            }
            catch (Exception exception)
            {
                VFLogger.Instance.Critical(exception);
                Services.UserInteraction.ShowMessage(exception.Message, "Warning", OptionsE.OK, IconE.Warning);
            }
        }

        /// <summary>
        /// Writes the collected diagnostics and the exception to the exception directory and to a
        /// zip on the desktop. It then blocks in a modal dialog that points to that zip. e.Handled
        /// is not set here.
        /// </summary>
        private void ApplicationBase_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
		{
			// Backup collected information
			var informationCollector = new VFInformationCollector();
			var desktopInformation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "Vendor_ErrorLog_Please_send_to_support@vendor.example.zip");
			var informationDirectory = VFDirectories.Exception;
			informationCollector.SaveInformationToFiles(informationDirectory, e.Exception, desktopInformation);

			// Show exception
			var exceptionDialog = new VFExceptionDialog(desktopInformation);
			exceptionDialog.ShowDialog();
		}
	}
}
