/*
 * Base for type members that holds the member's type and an optional obsolete marker. The
 * two-argument constructor copies the marker's flag and reason into a new instance, so later
 * changes to the caller's marker do not reach this member; that marker must not be null. The
 * one-argument constructor stores no marker, and IsObsolete and ObsoleteReason then report false
 * and empty.
 */
namespace Torvavo.Core.Introspection {
    public abstract class TypeMember : ITypeMember {
        ObsoleteMarker obsolete;

        protected TypeMember( TypeName typeName ) {
            this.TypeName = typeName;
        }

        protected TypeMember( TypeName typeName, ObsoleteMarker marker ) {
            this.TypeName = typeName;
            this.obsolete = new ObsoleteMarker { IsEnabled = marker.IsEnabled, Reason = marker.Reason };
        }
        #region ITypeMember Members

        public TypeName TypeName { get; set; }
        public bool IsObsolete {
            get {
                if ( obsolete == null ) return false;

                return obsolete.IsEnabled;
            }
        }
        public string ObsoleteReason {
            get {
                if ( obsolete == null ) return string.Empty;
                // A null reason is reported as an empty string, so callers never receive null.
                if ( string.IsNullOrEmpty( obsolete.Reason ) ) {
                    return string.Empty;
                }
                else {
                    return obsolete.Reason;
                }
            }
        }

        #endregion
    }
}
