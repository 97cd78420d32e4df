using Torvavo.Core.Introspection;

namespace Torvavo.Core
{
    /// <summary>
    /// Churn is the share of types added, removed or changed out of all the types counted, as a
    /// whole percentage; with nothing counted it is 0.
    /// </summary>
    public class ChurnCalculator
    {
        private int added;
        private int removed;
        private int changed;
        private int total;

        public ChurnCalculator()
        {
        }

        /// <summary>
        /// Counts one assembly: its type changes against the types of both versions together.
        /// </summary>
        public ChurnCalculator(IntrospectedAssembly first, IntrospectedAssembly second, IAssemblyDifference assemblyDifference)
        {
            IncrementAdded(assemblyDifference.AddedTypes == null ? 0 : assemblyDifference.AddedTypes.Count);
            IncrementRemoved(assemblyDifference.RemovedTypes == null ? 0 : assemblyDifference.RemovedTypes.Count);
            IncrementChanged(assemblyDifference.ChangedTypes == null ? 0 : assemblyDifference.ChangedTypes.Count);
            IncrementTotal(first.TypeCount + second.TypeCount);
        }

        public void IncrementAdded(int count)
        {
            added += count;
        }

        public void IncrementRemoved(int count)
        {
            removed += count;
        }

        public void IncrementChanged(int count)
        {
            changed += count;
        }

        public void IncrementTotal(int count)
        {
            total += count;
        }

        public int Calculate()
        {
            if (total == 0)
            {
                return 0;
            }

            return (added + removed + changed) * 100 / total;
        }
    }
}
