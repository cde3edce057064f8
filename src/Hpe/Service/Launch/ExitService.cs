using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Google.Play.Games.Metrics;

namespace Google.Hpe.Service.Launch
{
    /// <summary>
    /// Holds the action to run on exit; a default instance leaves ExitAction null.
    /// </summary>
    public struct ExitOptions
    {
        public System.Action ExitAction;
    }

    /// <summary>
    /// Coordinates the launcher's exit, whether plain, quiet, with update and relaunch, or for
    /// uninstall.
    /// </summary>
    public interface IExitService
    {
        // " Don't call this from your main thread (causes deadlock)."
        void RunApplicationUntilExit();

        /// <summary>
        /// Adds an Exit task which is started as part of <see cref="ExitApp" />
        /// </summary>
        /// <param name="exitTaskStarter">The work to do on exit</param>
        /// <param name="callerFilePath">Source file path of the caller</param>
        /// <param name="callerMemberName">Method caller</param>
        /// <param name="callerLineNumber">Source line number of the caller</param>
        /// <seealso cref="ExitApp" />
        void AddExitTask(
            System.Func<Task> exitTaskStarter,
            [CallerFilePath] string callerFilePath = null,
            [CallerMemberName] string callerMemberName = null,
            [CallerLineNumber] int callerLineNumber = 0);

        /// <summary>
        /// Type of exit to perform to the Launcher
        /// </summary>
        enum ExitType
        {
            /// <summary>
            /// Exit, and don't relaunch
            /// </summary>
            NormalExit = 0,

            /// <summary>
            /// Like <see cref="NormalExit"/> but suppress any user-visible UI on exit
            /// </summary>
            QuietExit,

            /// <summary>
            /// Update, and relaunch
            /// </summary>
            UpdateAndRelaunch,

            /// <summary>
            /// Like <see cref="UpdateAndRelaunch"/> but suppress any user-visible UI on exit
            /// </summary>
            QuietUpdateAndRelaunch,

            /// <summary>
            /// Reboot, and relaunch (after User Accepts the reboot)
            /// </summary>
            RebootAndRelaunch,
        }

        /// <summary>
        /// Start the Exit process, exiting this launcher app
        /// and relaunching back to the app that invoked the Launcher.
        /// </summary>
        /// <returns>False if ExitApp has already been called, True otherwise</returns>
        /// <seealso cref="AddExitTask"/>
        /// <seealso cref="ExitAppForUninstallAsync"/>
        bool ExitApp(ExitType exitType, ServiceExitReason exitReason);

        /// <summary>
        /// Start a comprehensive Exit process, exiting this launcher app.
        /// </summary>
        Task ExitAppForShutdownAsync(System.TimeSpan logAssumedSuccessTimeout, System.Action exitAction);

        /// <summary>
        /// Start a comprehensive Exit process for Uninstall purposes.
        /// </summary>
        Task ExitAppForUninstallAsync(UninstallStages uninstallStagesToRun);

        /// <summary>
        /// True if <see cref="ExitApp" /> has been called.
        /// </summary>
        bool ExitAppCalled { get; }

        /// <summary>
        /// Reads the options given to the exit process, including the action run on exit.
        /// </summary>
        ExitOptions ExitOptions { get; }
    }

    /// <summary>
    /// Identifies the various stages of uninstallation to execute
    /// </summary>
    [System.Flags]
    public enum UninstallStages
    {
        /// <summary>
        /// Don't run anything, not even the LauncherCoreUninstall
        /// </summary>
        None = 0,

        /// <summary>
        /// Only uninstall the primary instance for all users
        /// </summary>
        PrimaryInstance = 1 << 0,

        /// <summary>
        /// Only uninstall the instance for the requesting user
        /// </summary>
        RequestingInstance = 1 << 1,

        /// <summary>
        /// Uninstall both instances for all users
        /// </summary>
        All = PrimaryInstance | RequestingInstance,
    }
}
