using System;

namespace Google.Protobuf {
    /// <summary>
    /// Static convenience methods for argument validation.
    ///
    /// For example:
    /// <code>
    /// name = ProtoPreconditions.CheckNotNull(name, "name");
    /// </code>
    /// These are typically useful in property or method bodies where you want to both validate
    /// it is not null and assign to a field (or property etc), or validate a method parameter.
    /// </summary>
    public static class ProtoPreconditions {
        /// <summary>
        /// Throws an <see cref="ArgumentNullException"/> if the given value is null,
        /// otherwise returns the value to the caller.
        /// This method is generally used when validating constructor parameters and returning
        /// the value to be stored in a property.
        /// </summary>
        public static T CheckNotNull<T>(T value, string name) where T : class {
            // For a null value the exception carries the given name as its parameter name.
            if (value == null) {
                throw new ArgumentNullException(name);
            }
            return value;
        }

        /// <summary>
        /// Throws an <see cref="ArgumentNullException"/> if the given value is null,
        /// otherwise returns the value to the caller.
        /// This is equivalent to <see cref="CheckNotNull{T}(T,string)"/> but without the
        /// type constraint.
        /// </summary>
        internal static T CheckNotNullUnconstrained<T>(T value, string name) {
            if (value == null) {
                throw new ArgumentNullException(name);
            }
            return value;
        }
    }
}
