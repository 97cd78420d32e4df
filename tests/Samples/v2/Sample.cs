/*
 * The later build, paired with v1. Removed is gone and Added is new. The other types keep their
 * names while their kind, modifiers, base class, interface, obsolete marks or members change.
 */
using System;

namespace Sample
{
    public class Stays { }
    public class Added { }
    [Obsolete("Use Stays")]
    public class BecomesObsolete { }
    public interface BecomesInterface { }
    public abstract class BecomesAbstract { }
    public sealed class BecomesSealed { }
    public class Base1 { }
    public class Base2 { }
    public class ChangesBase : Base2 { }
    public class LosesBase { }
    public interface IOld { }
    public interface INew { }
    public class SwapsInterface : INew { }

    public class Fields
    {
        public int Kept;
        public long Retyped;
        /// <summary>
        /// The Aging members gain only an Obsolete attribute, with or without a message.
        /// </summary>
        [Obsolete("Use Kept")]
        public int Aging;
        public int Fresh;
    }

    public class Properties
    {
        public int Kept { get; set; }
        public string Retyped { get; set; }
        /// <summary>
        /// The setter stays but becomes private.
        /// </summary>
        public int LosesSetter { get; private set; }
        public int LosesGetter { set { } }
        [Obsolete]
        public int Aging { get; set; }
        public int Fresh { get; set; }
    }

    public class Methods
    {
        public void Kept() { }
        /// <summary>
        /// The parameterless Kept stays beside a new int overload, so one name now has two
        /// signatures.
        /// </summary>
        public void Kept(int value) { }
        public void Reparam(string value) { }
        [Obsolete("Use Kept")]
        public void Aging() { }
        public void Fresh() { }
    }

    /// <summary>
    /// Name compares ordinally, so PURPLE counts as a new name although it keeps the value 6.
    /// </summary>
    public enum Colour { Red = 1, Green = 5, Yellow = 4, PURPLE = 6 }
}
