/*
 * Runs the console tool end to end. It parses the arguments, sets the log threshold, finds rule
 * plugins next to the executable, and builds a release project either from a project file or from
 * the parsed options. It then runs three stages in order: comparing assembly folders,
 * introspecting the types against the rule plugins, and writing reports. The event handlers share
 * one start time for timing. The exit code is -1 for a bad command line and 0 otherwise, while an
 * exception that escapes Main ends the process with 1 through the unhandled-exception handler.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using Torvavo.Cecil;
using Torvavo.Core;
using Torvavo.Core.Rules;
using Torvavo.Core.Reporting;
using log4net;
using log4net.Core;

[assembly: log4net.Config.XmlConfigurator(ConfigFile = "log4net.config")]

namespace Torvavo.Console
{
	/// <summary>
	///   The torvavo console program.
	/// </summary>
	public class Program
	{
		/// <summary>
		/// Exit codes: 0 on completion, -1 when Parse throws CommandLineException, 1 from
		/// OnUnhandledException through Environment.Exit.
		/// </summary>
		private const int NoError = 0;
		private const int CommandLineError = -1;
		private const int UnhandledExceptionError = 1;

		static readonly ILog logger = LogManager.GetLogger("ApplicationLog");

		/// <summary>
		///   Runs the Torvavo Program.
		/// </summary>
		/// <param name="args">The command line arguments.</param>
		/// <returns>The exit code of the program.</returns>
		public static int Main(string[] args)
		{
			
			AssemblyName name = Assembly.GetExecutingAssembly().GetName();
			// Registered before any work, so any exception not caught below is printed and ends
			// the process with code 1.
			AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;

			var options = new CommandLineOptions();
			try
			{
				options.Parse(args);
			}
			catch (CommandLineException ex)
			{
				logger.ErrorFormat("{0}: {1}", name.Name, ex.Message);
				// This is logged before the threshold is adjusted below, so its visibility depends
				// only on log4net.config.
				logger.Info(options.Usage(name.Name));
				return CommandLineError;
			}

			// A Debug threshold set in log4net.config is kept. Otherwise /quiet sets it to Error
			// and its absence sets it to Info.
			if (log4net.LogManager.GetRepository().Threshold != Level.Debug)
			{
				log4net.LogManager.GetRepository().Threshold = options.Quiet ? Level.Error : Level.Info;
			}

			// IntPtr.Size is in bytes, so 4 gives 32-bit and 8 gives 64-bit.
			logger.InfoFormat("{0} {1} ({2}-bit .NET {3})", 
				name.Name,
				name.Version,
				IntPtr.Size * 8,
				Environment.Version);

			logger.Info("Reporting on: ");
			// Each enabled option prints as "[x]", e.g. "[x] Additions"; a disabled one prints "[
			// ]".
			logger.InfoFormat("\t[{0}] Additions ", options.ReportOnAdditions ? "x" : " ");
			logger.InfoFormat("\t[{0}] Changes", options.ReportOnChanges ? "x" : " ");
			logger.InfoFormat("\t[{0}] Removals", options.ReportOnRemovals ? "x" : " ");
			logger.InfoFormat("\t[{0}] Obsolete Members and Types", options.ReportOnObsolete ? "x" : " ");

			// find the rule plugins
			IRulePluginFinder ruleFinder = new RulePluginReflectionFinder(Path.GetDirectoryName(
				Assembly.GetExecutingAssembly().Location));
			IRulePluginRepository repository = new RulePluginRepository();
			// Find fills the repository, and both walker factories below read rules from it.
			ruleFinder.Find(repository);
			
			ProductReleaseProjectBuilder projectBuilder = new ProductReleaseProjectBuilder();

			ProductReleaseProject project = null;

			// A project file overrides everything else. Parse returns as soon as the first
			// argument is an existing project file, so no other switch is read in that case.
			if (!string.IsNullOrEmpty(options.ProjectFile))
			{
				project = projectBuilder.CreateFromFile(options.ProjectFile);
				projectBuilder.FixProjectStyling(project);
			}
			else
			{
				// With no /out the reports go to a "Torvavo" folder under local application data.
				if (string.IsNullOrEmpty(options.OutputFolder))
				{
					options.OutputFolder = Path.Combine(
						Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Torvavo");
				}

				// name.Version is the console assembly's own version, not either API version.
				project = projectBuilder.Create(
						options.ProductName,
						name.Version,
						options.FromVersion,
						options.FromVersionFolder,
						options.ToVersion,
						options.ToVersionFolder,
						options.OutputFolder,
						options.ReportFormat,
						options.Clean,
						options.SandcastleProject,
						options.TopicId,
						options.ReportOnRemovals,
						options.ReportOnAdditions,
						options.ReportOnChanges,
						options.ReportOnObsolete);
			}

			AssemblyComparisonBuilder comparisonBuilder = new AssemblyComparisonBuilder(project);

			// Captured by the handlers below. BuildStarting sets it, and both BuildComplete
			// handlers subtract it. If BuildStarting never fires it stays 0, and the elapsed time
			// is measured from tick zero.
			long startTicks = 0;

			comparisonBuilder.BuildStarting += (s, e) =>
			{
				startTicks = DateTime.Now.Ticks;

				logger.Debug("Started at " + DateTime.Now);
			};

			comparisonBuilder.LoadingFolder += (s, e) =>
			{
				logger.InfoFormat("Loading assemblies from {0}", e.FolderName);
			};

			comparisonBuilder.BuildError += (s,e) =>
			{
				logger.Error(e.Message);
			};

			comparisonBuilder.BuildComplete += (s, e) =>
			{
				long ticks = DateTime.Now.Ticks;

				logger.Debug("Folder comparison finished after " + 
					(new TimeSpan(ticks - startTicks)));
			};

			// The same reporter is passed to all three Build calls.
			IReportProgress progress = new NullProgressReporter();

			var comparisons = comparisonBuilder.Build(progress);

			IWalkTypeDifferencesFactory walkTypeFactory = new TypeDifferenceWalkerFactory(repository);
			IWalkIntrospectedAssembliesFactory walkAssemblyFactory = new AssemblyIntrospectionWalkerFactory(repository);
			IProductReleaseDifferenceFactory productReleaseDifferenceFactory = new ProductReleaseDifferenceFactory(project);
			IAssemblyDifferenceFactory assemblyDifferenceFactory = new AssemblyDifferenceFactory();

			TypeIntrospectionBuilder introspectionBuilder = new TypeIntrospectionBuilder(
				AssemblyIntrospectorFactory.Introspector,
				walkAssemblyFactory, 
				walkTypeFactory, 
				productReleaseDifferenceFactory,
				assemblyDifferenceFactory,
				comparisons, 
				project);

			introspectionBuilder.AnalysingAssembly += (s, e) =>
			{
				logger.InfoFormat("Analysing assembly {0}", e.FileName);
			};

			introspectionBuilder.BuildError += (s, e) =>
			{
				logger.Error(e.Message);
			};

			// After Build, ProductReleaseDifference and AssemblyDifferences hold the results used
			// for reporting.
			introspectionBuilder.Build(progress);

			logger.InfoFormat("Creating reports in {0} format", project.ReportFormat.ToString());
			IReportFormatterFactory formatterFactory = new ReportFormatterFactory(project);

			// With no product release difference, no reports are written, yet Main still returns
			// NoError.
			if (introspectionBuilder.ProductReleaseDifference != null)
			{
				var builder = new ReportBuilder(introspectionBuilder.ProductReleaseDifference, 
					introspectionBuilder.AssemblyDifferences, project, formatterFactory);

				builder.CreatingReport += (s, f) =>
				{
					logger.InfoFormat("Creating report for {0}", f.FileName);
				};

				builder.BuildError += (s,f) =>
				{
					logger.Error(f.Message);
				};

				builder.BuildEvent += (s, f) =>
				{
					logger.Info(f.Message);
				};

				builder.BuildComplete += (s, f) =>
				{
					logger.Info("Torvavo Done.");
					long ticks = DateTime.Now.Ticks;
					// Ticks are 100 ns each, so a difference of 10,000,000 ticks is one second.
					var total = new TimeSpan(ticks - startTicks);
					logger.Debug("Completed at " + DateTime.Now);
					logger.DebugFormat("Total Time {0}", total);
				};

				builder.Build(progress);
			}

			return NoError;
		}

		static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// ExceptionObject need not derive from Exception, hence the cast with a fallback
			// message.
			Exception exception = (e.ExceptionObject as Exception);
			if (exception != null)
			{
				System.Console.WriteLine(exception.ToString());
			}
			else
			{
				System.Console.WriteLine("Error of unknown type thrown in applicaton domain");
			}

			// Stops in an attached debugger before the process exits, so the failing state can be
			// inspected.
			if (Debugger.IsAttached)
			{
				Debugger.Break();
			}

			Environment.Exit(UnhandledExceptionError);
		}
	}
}
