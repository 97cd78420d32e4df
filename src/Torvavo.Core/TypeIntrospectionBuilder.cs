/*
 * Drives a comparison run over a fixed list of assembly pairs. Build raises a start event, then
 * pre-build events, then runs the analysis loop, then post-build events and a completion event, in
 * that order. Any event with a CancelAction flag can set it, which throws BuildCancelledException
 * out of Build to the caller; any other exception ends the run with a BuildError event instead.
 * Pairs marked Indeterminate are introspected and walked for type changes. Kept assembly
 * differences are exposed through AssemblyDifferences, and tallies across the run feed the release
 * difference's churn.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Torvavo.Core.Introspection;

namespace Torvavo.Core
{
    /// <summary>
    /// Provides a wrapper over the build step that adds events before and after the build
    /// process and coordinates the behaviors in order.
    /// </summary>
    public class TypeIntrospectionBuilder
    {
        private IWalkTypeDifferencesFactory TypeWalkerFactory { get; set; }
        private IWalkIntrospectedAssembliesFactory AssemblyWalkerFactory { get; set; }
        private IProductReleaseDifferenceFactory ReleaseDifferenceFactory { get; set; }
        private IAssemblyDifferenceFactory AssemblyDifferenceFactory { get; set; }
        private List<AssemblyComparison> ComparisonList { get; set; }
        private IAssemblyIntrospector Introspector { get; set; }
        /// <summary>
        /// Filled across calls to Build and never cleared, so a second Build appends to the earlier
        /// results.
        /// </summary>
        private List<IAssemblyDifference> assemblyDifferences = new List<IAssemblyDifference>();

        public TypeIntrospectionBuilder(IAssemblyIntrospector introspector,
            IWalkIntrospectedAssembliesFactory assemblyWalkerFactory,
            IWalkTypeDifferencesFactory typeWalkerFactory,
            IProductReleaseDifferenceFactory releaseDifferenceFactory,
            IAssemblyDifferenceFactory assemblyDifferenceFactory,
            IEnumerable<AssemblyComparison> comparisons,
            IProductReleaseProject project)
        {
            Introspector = introspector;
            TypeWalkerFactory = typeWalkerFactory;
            AssemblyWalkerFactory = assemblyWalkerFactory;
            // The sequence is copied once here, so later changes to the caller's collection do not
            // affect the run.
            ComparisonList = new List<AssemblyComparison>(comparisons);
            ReleaseDifferenceFactory = releaseDifferenceFactory;
            AssemblyDifferenceFactory = assemblyDifferenceFactory;
            Project = project;
        }

        /// <summary>
        /// Raised in declaration order during Build; AnalysingAssembly and AnalysisComplete fire
        /// once per analysed pair. Every event except BuildError and BuildComplete can cancel.
        /// </summary>
        public event EventHandler<CancelBuildEventArgs> BuildStarting;
        public event EventHandler<CancelBuildEventArgs> PreBuildStarting;
        public event EventHandler<CancelBuildEventArgs> PreBuildComplete;
        public event EventHandler<FileProgessEventArgs> AnalysingAssembly;
        public event EventHandler<CancelBuildEventArgs> AnalysisComplete;
        public event EventHandler<CancelBuildEventArgs> PostBuildStarting;
        public event EventHandler<CancelBuildEventArgs> PostBuildComplete;
        public event EventHandler<BuildErrorEventArgs> BuildError;
        public event EventHandler BuildComplete;

        public IProductReleaseDifference ProductReleaseDifference { get; private set; }
        private IProductReleaseProject Project { get; set; }
        /// <summary>
        /// Wraps the live list, so readers also see items a later Build adds, but they cannot
        /// modify it.
        /// </summary>
        public ReadOnlyCollection<IAssemblyDifference> AssemblyDifferences
        {
            get { return new ReadOnlyCollection<IAssemblyDifference>(assemblyDifferences); }
        }

        /// <summary>
        /// Stages run strictly in sequence; an exception in any stage skips every later stage,
        /// including BuildComplete.
        /// </summary>
        public void Build(IReportProgress progress)
        {
            try
            {
                OnBuildStarting();

                ExecutePreBuildSteps();

                BuildInternal(progress);

                ExecutePostBuildSteps();

                OnBuildComplete();
            }
            catch (BuildCancelledException)
            {
                // Cancellation is rethrown so it reaches the caller instead of being reported as
                // an error.
                throw;
            }
            catch (Exception ex)
            {
                // Other failures are swallowed after BuildError is raised. If the failure came
                // before analysis finished, ProductReleaseDifference keeps its previous value,
                // which is null on a first run.
                OnError(ex);
            }
        }

        private void ExecutePreBuildSteps()
        {
            OnPreBuildStarting();

            CheckPreconditions();

            OnPreBuildComplete();
        }

        private void CheckPreconditions()
        {
        }

        /// <summary>
        /// Records whole-assembly additions and removals on the release, then analyses only
        /// Indeterminate pairs.
        /// </summary>
        private void BuildInternal(IReportProgress progress)
        {
            // itemTotal counts every comparison, but item advances only for analysed pairs, so
            // progress can end below the total; for example, 5 pairs with 2 Added report at most 3
            // of 5.
            var itemTotal = ComparisonList.Count;
            var item = 0;

            var release = ReleaseDifferenceFactory.Create();

            // Release-wide tally, separate from the per-assembly calculator created for each
            // changed assembly below.
            var calculator = new ChurnCalculator();

            foreach (var assemblyComparison in ComparisonList)
            {
                // Added and Removed pairs reach the release only when the project reports them;
                // Changed and NoChange results are never recorded here.
                if (assemblyComparison.Result == AssemblyComparisonResult.Added &&
                    Project.ReportOnAdditions)
                {
                    release.Added(assemblyComparison.New);
                }
                else if (assemblyComparison.Result == AssemblyComparisonResult.Removed &&
                    Project.ReportOnRemovals)
                {
                    release.Removed(assemblyComparison.Old);
                }

                // Every result other than Indeterminate stops here, including Added and Removed
                // even when they went unreported.
                if (assemblyComparison.Result != AssemblyComparisonResult.Indeterminate)
                {
                    continue;
                }

                // When neither changes nor obsoletes are reported, introspection is skipped
                // entirely.
                if ((Project.ReportOnChanges || Project.ReportOnObsolete) == false)
                {
                    continue;
                }

                // The pre-increment makes the first analysed assembly report 1 of the total; a
                // cancel here stops before introspection.
                OnAnalysingAssembly(assemblyComparison.Old.Name, ++item, itemTotal);

                var first = Introspector.IntrospectAssembly(assemblyComparison.Old);
                var second = Introspector.IntrospectAssembly(assemblyComparison.New);

                // The walkers and the difference are requested from their factories once per
                // analysed pair.
                var typeWalker = TypeWalkerFactory.Create();
                var assemblyWalker = AssemblyWalkerFactory.Create();
                var assemblyDifference = AssemblyDifferenceFactory.Create(first, second);

                assemblyWalker.Walk(first, second, typeWalker, assemblyDifference, Project);

                // Only differences with changes are kept, and for those the new assembly is marked
                // changed on the release.
                if (assemblyDifference.HasAnyChanges)
                {
                    // Per-assembly churn is computed from both introspections and the filled
                    // difference.
                    assemblyDifference.PercentChurn = new ChurnCalculator(first, second, assemblyDifference).Calculate();
                    assemblyDifferences.Add(assemblyDifference);
                    release.Changed(assemblyComparison.New);
                }


                // Counts accumulate even for unchanged assemblies, so their types enter the total;
                // null collections count as zero.
                calculator.IncrementAdded(assemblyDifference.AddedTypes == null ? 0 : assemblyDifference.AddedTypes.Count);
                calculator.IncrementRemoved(assemblyDifference.RemovedTypes == null ? 0 : assemblyDifference.RemovedTypes.Count);
                calculator.IncrementChanged(assemblyDifference.ChangedTypes == null ? 0 : assemblyDifference.ChangedTypes.Count);
                // The total adds both versions' type counts; for example, 40 old types and 42 new
                // types add 82.
                calculator.IncrementTotal((first.TypeCount + second.TypeCount));

                OnAnalysisComplete();
            }

            // Calculated once, after the loop, from the combined tallies of every analysed pair.
            release.PercentChurn = calculator.Calculate();

            // Published only once the loop completes; a cancel or error partway through leaves the
            // earlier value.
            ProductReleaseDifference = release;
        }

        private void ExecutePostBuildSteps()
        {
            OnPostBuildStarting();


            OnPostBuildComplete();
        }

        /// <summary>
        /// Each cancellable On helper creates fresh arguments, raises its event and turns a set
        /// CancelAction into BuildCancelledException.
        /// </summary>
        private void OnBuildStarting()
        {
            var e = new CancelBuildEventArgs();

            BuildStarting.Fire(this, e);

            if (e.CancelAction)
            {
                throw new BuildCancelledException();
            }
        }

        private void OnPreBuildStarting()
        {
            var e = new CancelBuildEventArgs();

            PreBuildStarting.Fire(this, e);

            if (e.CancelAction)
            {
                throw new BuildCancelledException();
            }
        }

        private void OnPreBuildComplete()
        {
            var e = new CancelBuildEventArgs();

            PreBuildComplete.Fire(this, e);

            if (e.CancelAction)
            {
                throw new BuildCancelledException();
            }
        }

        /// <summary>
        /// Carries the old assembly's name and its position so handlers can show progress or
        /// cancel.
        /// </summary>
        private void OnAnalysingAssembly(string file, int item, int itemTotal)
        {
            var e = new FileProgessEventArgs(file, item, itemTotal);

            AnalysingAssembly.Fire(this, e);

            if (e.CancelAction)
            {
                throw new BuildCancelledException();
            }
        }

        private void OnAnalysisComplete()
        {
            var e = new CancelBuildEventArgs();

            AnalysisComplete.Fire(this, e);

            if (e.CancelAction)
            {
                throw new BuildCancelledException();
            }
        }

        private void OnPostBuildStarting()
        {
            var e = new CancelBuildEventArgs();

            PostBuildStarting.Fire(this, e);

            if (e.CancelAction)
            {
                throw new BuildCancelledException();
            }
        }

        private void OnPostBuildComplete()
        {
            var e = new CancelBuildEventArgs();

            PostBuildComplete.Fire(this, e);

            if (e.CancelAction)
            {
                throw new BuildCancelledException();
            }
        }

        /// <summary>
        /// No cancel check here; Build returns normally after raising this event.
        /// </summary>
        private void OnError(Exception ex)
        {
            BuildError.Fire(this, new BuildErrorEventArgs(ex));
        }

        /// <summary>
        /// Raised only when every earlier stage ran without an exception; it offers no way to
        /// cancel.
        /// </summary>
        private void OnBuildComplete()
        {
            BuildComplete.Fire(this);
        }
    }
}
