using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Torvavo.Core;
using Torvavo.Core.Reporting;

namespace Torvavo.Console
{
	/// <summary>
	///   Processes the command line options for Torvavo.
	/// </summary>
	class CommandLineOptions
	{
		/// <summary>
		/// Shown in the usage text as the single argument that replaces all other options.
		/// </summary>
		private const string ProjectMetaValue = "<project file>";

		/// <summary>
		/// Arguments starting with this and holding no other are switches: they are lower-cased on
		/// entry and can never be taken as a switch value.
		/// </summary>
		private const string ForwardSlash = "/";
		/// <summary>
		/// A following argument starting with '+' or '-' is treated as a reporting toggle, never as
		/// a value.
		/// </summary>
		private const string PlusSign = "+";
		private const string DashSign = "-";

		// options
		private const string NameSwitch = "/name";
		private const string NameMetaValue = "<name>";
		private const string NameSwitchDescription = "the name of this project";

		private const string FromVersionSwitch = "/from";
		private const string FromVersionSwitchDescription = "the name of the previous version of the API";

		private const string FromVersionFolderSwitch = "/from-folder";
		private const string FromVersionFolderSwitchDescription = "the folder containing the previous version of the API";

		private const string ToVersionSwitch = "/to";
		private const string ToVersionSwitchDescription = "the name of the new version of the API";

		private const string ToVersionFolderSwitch = "/to-folder";
		private const string ToVersionFolderSwitchDescription = "the folder containing the new version of the API";

		private const string OutputFolderSwitch = "/out";
		private const string OutputFolderSwitchDescription = "where to place the report output";

		const string QuietSwitch = "/quiet";
		const string QuietSwitchDescription = "do not output console messages";

		private const string CleanSwitch = "/clean";
		private const string CleanSwitchDescription = "remove existing files from output folder";

		private const string XmlSwitch = "/xml";
		private const string XmlSwitchDescription = "outpuf reports in xml format";

		private const string HtmlSwitch = "/html";
		private const string HtmlSwitchDescription = "outpuf reports in html format (default)";

		private const string MarkdownSwitch = "/md";
		private const string MarkdownSwitchDescription = "outpuf reports in markdown format";

		private const string MamlSwitch = "/maml";
		private const string MamlSwitchDescription = "outpuf reports in maml format";

		private const string SandcastleSwitch = "/shfb";
		private const string SandcastleSwitchDescription = "sandcastle help file builder project";

		private const string TopicIdSwitch = "/topic";
		private const string TopicIdSwitchDescription = "sandcastle topic id";

		/// <summary>
		/// These toggles are lower-cased before matching, so "+A" and "-a" both work; each is a
		/// separate argument and later ones override earlier ones.
		/// </summary>
		const string AdditionsOff = "-a";
		const string AdditionsOn = "+a";
		const string ChangesOff = "-c";
		const string ChangesOn = "+c";
		const string RemovalsOff = "-r";
		const string RemovalsOn = "+r";
		/// <summary>
		/// Describes the four on/off toggle pairs; the usage text lists only the '+' forms.
		/// </summary>
		private const string ReportingOptionsDescription = "Turn on (+) or off(-) [a]dditions, [c]hanges, [r]emovals, [o]bsolete";
		const string ObsoleteOff = "-o";
		const string ObsoleteOn = "+o";

		private const string GuidMetaValue = "<guid>";
		private const string VersionMetaValue = "<version>";
		private const string FolderMetaValue = "<folder>";
		private const string FileMetaValue = "<file>";

		/// <summary>
		///   Initializes a new instance with all reporting options turned on.
		/// </summary>
		public CommandLineOptions()
		{
			// All four categories start on, so the '-' toggles are needed to exclude one.
			ReportOnAdditions = true;
			ReportOnChanges = true;
			ReportOnObsolete = true;
			ReportOnRemovals = true;
		}

		/// <summary>
		///   Gets or sets the product the assemblies belong to.
		/// </summary>
		public string ProductName { get; set; }

		/// <summary>
		///   Get or Sets the path of the project file that contains configurationinformation.
		/// </summary>
		/// <remarks>
		///   If the configuration project file is present, it is recommended no other
		///   command line switches are used as their values would most probably be
		///   ignored.
		/// </remarks>
		public string ProjectFile { get; set; }

		/// <summary>
		///   Gets or sets a value indicating what version of the assemblies we are
		///   changing from.
		/// </summary>
		public string FromVersion { get; set; }

		/// <summary>
		///   Gets or sets a value indicating where the assemblies for the <see cref="FromVersion"/>
		///   have been placed.
		/// </summary>
		public string FromVersionFolder { get; set; }

		/// <summary>
		///   Gets or sets a value indicating what version of the assemblies we are
		///   changing to.
		/// </summary>
		public string ToVersion { get; set; }

		/// <summary>
		///   Gets or sets a value indicating where the assemblies for the <see cref="ToVersion"/>
		///   have been placed.
		/// </summary>
		public string ToVersionFolder { get; set; }

		/// <summary>
		///   Gets or sets a value that indicates where the report files are to be
		///   created.
		/// </summary>
		public string OutputFolder { get; set; }

		/// <summary>
		///   Gets or sets a value inidicating if the console messages from
		///   the product should be suppressed.
		/// </summary>
		public bool Quiet { get; set; }
		
		/// <summary>
		///   Gets or sets a value inidicating if the output folder should be cleared
		///   prior to writing out new files.
		/// </summary>
		public bool Clean { get; set; }

		/// <summary>
		///   Gets or sets a value indicating if additions between versions should
		///   be reported.
		/// </summary>
		/// <remarks>
		///   The default for this value is <see langword="true" />.
		/// </remarks>
		public bool ReportOnAdditions { get; set; }
		
		/// <summary>
		///   Gets or sets a value indicating if changes between versions should
		///   be reported.
		/// </summary>
		/// <remarks>
		///   The default for this value is <see langword="true" />.
		/// </remarks>
		public bool ReportOnChanges { get; set; }

		/// <summary>
		///   Gets or sets a value indicating if removals between two versions
		///   should be reported.
		/// </summary>
		/// <remarks>
		///   The default for this value is <see langword="true" />.
		/// </remarks>
		public bool ReportOnRemovals { get; set; }

		/// <summary>
		///   Gets or sets a value indicating if items marked as obsolete
		///   should be reported on.
		/// </summary>
		/// <remarks>
		///   The default for this value is <see langword="true" />.
		/// </remarks>
		public bool ReportOnObsolete { get; set; }

		/// <summary>
		///   Gets or sets a value indicating the format in which
		///   reports should be produced.
		/// </summary>
		/// <remarks>
		///   The default for this value is <see cref="ReportFormat.Html" />.
		/// </remarks>
		public ReportFormat ReportFormat { get; set; }

		/// <summary>
		///   Gets or sets a value indicating the name of a sandcastle
		///   Help File Builder project file that is to be generated.
		/// </summary>
		public string SandcastleProject { get; set; }

		/// <summary>
		///   Gets or sets the first topic id used in any ensuing sandcastle
		///   project file.
		/// </summary>
		public string TopicId { get; set; }

		/// <summary>
		///   Returns the proper way and syntax for using TORVAVO.
		/// </summary>
		/// <param name="applicationName">The application name.</param>
		/// <returns>
		///   <para>
		///     Since this is a console program, we would like
		///     to be able to present information to users when
		///     they muck up the syntax of the command line.
		///   </para>
		///   <para>
		///     Note too that we're using a StringBuilder here, even
		///     though there aren't going to be many loop iterations,
		///     or really any performance benefit.
		///   </para>
		/// </returns>
		public string Usage(string applicationName)
		{
			// Builds the text that Main logs after a CommandLineException.
			var builder = new StringBuilder();
			builder.AppendLine();
			builder.Append(applicationName);
			builder.AppendLine(" searches for differences between two versions");
			builder.AppendLine("of a set of .NET assemblies and reports on breaking changes.");
			builder.AppendLine();

			builder.AppendFormat("Syntax: {0} {1} or [options] ", 
				applicationName,
				ProjectMetaValue);

			builder.AppendLine();
			builder.AppendLine();

			builder.AppendLine("Required Options:");
			builder.AppendLine();

			builder.AppendFormat("{0} {1} : {2}", NameSwitch, NameMetaValue, NameSwitchDescription);
			builder.AppendLine();

			builder.AppendFormat("{0} {1} : {2}", FromVersionSwitch, VersionMetaValue, FromVersionSwitchDescription);
			builder.AppendLine();

			builder.AppendFormat("{0} {1} : {2}", FromVersionFolderSwitch, FolderMetaValue, FromVersionFolderSwitchDescription);
			builder.AppendLine();

			builder.AppendFormat("{0} {1} : {2}", ToVersionSwitch, VersionMetaValue, ToVersionSwitchDescription);
			builder.AppendLine();

			builder.AppendFormat("{0} {1} : {2}", ToVersionFolderSwitch, FolderMetaValue, ToVersionFolderSwitchDescription);
			builder.AppendLine();

			builder.AppendLine();
			builder.AppendLine("Optional ...er... Options:");
			builder.AppendLine();

			builder.AppendFormat("{0} {1} : {2}", OutputFolderSwitch, FolderMetaValue, OutputFolderSwitchDescription);
			builder.AppendLine();

			builder.AppendFormat("{0} : {1}", HtmlSwitch, HtmlSwitchDescription);
			builder.AppendLine();

			builder.AppendFormat("{0} : {1}", MarkdownSwitch, MarkdownSwitchDescription);
			builder.AppendLine();

			builder.AppendFormat("{0} : {1}", MamlSwitch, MamlSwitchDescription);
			builder.AppendLine();

			builder.AppendFormat("{0} : {1}", XmlSwitch, XmlSwitchDescription);
			builder.AppendLine();

			builder.AppendFormat("{0} {1} : {2}", SandcastleSwitch, FileMetaValue, SandcastleSwitchDescription);
			builder.AppendLine();

			builder.AppendFormat("{0} {1} : {2}", TopicIdSwitch, GuidMetaValue, TopicIdSwitchDescription);
			builder.AppendLine();

			builder.AppendFormat("{0} : {1}", QuietSwitch, QuietSwitchDescription);
			builder.AppendLine();

			builder.AppendFormat("{0} : {1}", CleanSwitch, CleanSwitchDescription);
			builder.AppendLine();

			builder.AppendFormat("{0}, {1}, {2}, {3} : {4}", 
				AdditionsOn,
				ChangesOn,
				RemovalsOn,
				ObsoleteOn,
				ReportingOptionsDescription);
			builder.AppendLine();
			builder.AppendLine();

			builder.AppendLine("Example:");
			builder.AppendLine();

			builder.AppendLine();
			// The application name is passed as a format string, so a name containing braces would
			// throw a FormatException here.
			builder.AppendFormat(applicationName);
			builder.AppendFormat(" {0} {1}", NameSwitch, "MyProduct");
			builder.AppendFormat(" {0} {1}", FromVersionSwitch, "2011");
			builder.AppendFormat(" {0} {1}", FromVersionFolderSwitch, @"C:\API\2011");
			builder.AppendFormat(" {0} {1}", ToVersionSwitch, "2012");
			builder.AppendFormat(" {0} {1}", ToVersionFolderSwitch, @"C:\API\2012");
			builder.AppendFormat(" {0} {1}", OutputFolderSwitch, @"C:\API\Results");
			builder.AppendLine();

			return builder.ToString();
		}

		/// <summary>
		///   An argument starting with '/' is a switch unless it holds a further '/', as an
		///   absolute path such as /home/me/api does.
		/// </summary>
		private static bool IsSwitch(string arg)
		{
			return arg.StartsWith(ForwardSlash) && arg.LastIndexOf(ForwardSlash) == 0;
		}

		/// <summary>
		///   Parses the command line.
		/// </summary>
		/// <param name="args">The arguments.</param>
		public void Parse(string[] args)
		{
			// An empty command line is an error, not a run with defaults.
			if (args.Length == 0)
			{
				throw new CommandLineException("No command line arguments found.");
			}
			
			// A queue lets each switch pull its value off as the next item.
			var arguments = new Queue<string>(args.Length);

			foreach (string arg in args)
			{
				if (IsSwitch(arg))
				{
					// Only switches are lower-cased; values keep their case because folder names
					// and versions are case-sensitive on some systems.
					arguments.Enqueue(arg.ToLower());
				}
				else
				{
					arguments.Enqueue(arg);
				}
			}

			// The first argument decides the mode: a project file ends parsing at once and every
			// other argument is ignored.
			string peek = arguments.Peek();
			if (peek.EndsWith(FileConstants.ProjectFileExtension))
			{
				if (File.Exists(peek))
				{
					ProjectFile = peek;
					// Returning early means the other options keep their defaults; Main then takes
					// all settings from the file.
					return;
				}
				// A name with the project extension that does not exist is reported, not read as a
				// switch.
				throw new CommandLineException(
					string.Format ("Project file {0} does not exist", 
						peek));
			}

			// Each pass takes one switch and at most one value.
			while (arguments.Count > 0)
			{
				string arg = arguments.Dequeue();

				// A switch with no value following it gets an empty string, so a value-taking
				// switch left last, or followed by another switch, gets "" instead of an error.
				string value = string.Empty;
				if (arguments.Count > 0)
				{
					string possibleValue = arguments.Peek();
					// A switch, or a value starting with '+' or '-', cannot be passed; e.g. "/out -x"
					// treats "-x" as an unknown toggle and throws.
					if ((!IsSwitch(possibleValue))
						&& (!possibleValue.StartsWith(PlusSign))
						&& (!possibleValue.StartsWith(DashSign)))
					{
						// Flag switches such as /quiet also consume a following non-switch
						// argument, which is dropped without a message.
						value = arguments.Dequeue();
					}
				}

				if (arg.StartsWith(PlusSign) || arg.StartsWith(DashSign))
				{
					// Toggles are lower-cased here because the earlier pass only lower-cased '/'
					// arguments.
					arg = arg.ToLower();
				}

				// Repeated switches are not rejected; the last one wins.
				switch (arg)
				{
					case NameSwitch:
						ProductName = value;
						break;
					case FromVersionSwitch:
						FromVersion = value;
						break;
					case FromVersionFolderSwitch:
						FromVersionFolder = value;
						break;
					case ToVersionSwitch:
						ToVersion = value;
						break;
					case ToVersionFolderSwitch:
						ToVersionFolder = value;
						break;
					case OutputFolderSwitch:
						OutputFolder = value;
						break;
					// The format switches overwrite each other, so the last one given decides the
					// format.
					case HtmlSwitch:
						ReportFormat = ReportFormat.Html;
						break;
					case MarkdownSwitch:
						ReportFormat = ReportFormat.Md;
						break;
					case MamlSwitch:
						ReportFormat = ReportFormat.Maml;
						break;
					case XmlSwitch:
						ReportFormat = ReportFormat.Xml;
						break;
					case SandcastleSwitch:
						SandcastleProject = value;
						break;
					case TopicIdSwitch:
						TopicId = value;
						break;
					case QuietSwitch:
						Quiet = true;
						break;
					case CleanSwitch:
						Clean = true;
						break;
					case AdditionsOn:
						ReportOnAdditions = true;
						break;
					case AdditionsOff:
						ReportOnAdditions = false;
						break;
					case ChangesOn:
						ReportOnChanges = true;
						break;
					case ChangesOff:
						ReportOnChanges = false;
						break;
					case RemovalsOn:
						ReportOnRemovals = true;
						break;
					case RemovalsOff:
						ReportOnRemovals = false;
						break;
					case ObsoleteOn:
						ReportOnObsolete = true;
						break;
					case ObsoleteOff:
						ReportOnObsolete = false;
						break;
					default:
						// Any argument not matched, including a stray bare word at the start,
						// stops parsing with this message.
						throw new CommandLineException("unknown option '" + arg + "'");
				}
			}
		}
	}
}
