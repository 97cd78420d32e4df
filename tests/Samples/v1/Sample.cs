/*
 * The earlier build of the sample library that ConsoleRun passes as the from folder. Most names
 * say what the later build does to that type or member.
 */
using System;

namespace Sample
{
    public class Stays { }
    public class Removed { }
    public class BecomesObsolete { }
    public class BecomesInterface { }
    public class BecomesAbstract { }
    public class BecomesSealed { }
    public class Base1 { }
    public class Base2 { }
    /// <summary>
    /// ChangesBase and LosesBase both start on Base1; Base2 exists so ChangesBase can move to it.
    /// </summary>
    public class ChangesBase : Base1 { }
    public class LosesBase : Base1 { }
    public interface IOld { }
    public interface INew { }
    public class SwapsInterface : IOld { }

    public class Fields
    {
        public int Kept;
        public int Dropped;
        public int Retyped;
        public int Aging;
    }

    public class Properties
    {
        public int Kept { get; set; }
        public int Dropped { get; set; }
        public int Retyped { get; set; }
        public int LosesSetter { get; set; }
        /// <summary>
        /// LosesGetter has a getter here that the later build drops.
        /// </summary>
        public int LosesGetter { get { return 0; } set { } }
        public int Aging { get; set; }
    }

    public class Methods
    {
        public void Kept() { }
        public void Dropped() { }
        public void Reparam(int value) { }
        public void Aging() { }
    }

    /// <summary>
    /// The later build keeps Red, renumbers Green, drops Blue, adds Yellow and renames Purple to
    /// PURPLE.
    /// </summary>
    public enum Colour { Red = 1, Green = 2, Blue = 3, Purple = 6 }
}
