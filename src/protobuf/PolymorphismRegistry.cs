/*
 * A single shared registry maps both message types and ids (abstract type plus type number) to a
 * Polymorphism, which pairs the id with a creator for new instances. Register fills both maps, so
 * either key finds the same entry, and registering a type or id again replaces the earlier entry.
 * Lookup by type throws when nothing is found, but lookup by id returns null, which lets
 * PolyMessageReader fall back to the abstract type's UnknownInstance.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;

namespace protobuf {
    public class PolymorphismRegistry {
        /// <summary>
        /// Built when the class is first used; ClearRegistry swaps in new empty maps on this same
        /// instance instead of making a new one.
        /// </summary>
        private static PolymorphismRegistry Instance = new PolymorphismRegistry();

        private Dictionary<Type, Polymorphism> lookupByClass = new Dictionary<Type, Polymorphism>();
        private Dictionary<PolymorphismId, Polymorphism> lookupById = new Dictionary<PolymorphismId, Polymorphism>();

        public static PolymorphismRegistry GetInstance() {
            return Instance;
        }

        public void Register(Type msgType, Polymorphism poly) {
            lookupByClass[msgType] = poly;
            lookupById[poly.id] = poly;
        }

        public Polymorphism GetPolymorphism(Type msgType) {
            if (lookupByClass.ContainsKey(msgType)) {
                return lookupByClass[msgType];
            }

            throw new InvalidProtocolBufferException("Polymorphism lookup for " + msgType.Name + " is not found");
        }

        public Polymorphism GetPolymorphism(PolymorphismId id) {
            if (lookupById.ContainsKey(id)) {
                return lookupById[id];
            }

            return null;
        }

        public void ClearRegistry() {
            lookupByClass = new Dictionary<Type, Polymorphism>();
            lookupById = new Dictionary<PolymorphismId, Polymorphism>();
        }
    }

    public class Polymorphism {
        public PolymorphismId id;
        public InstanceCreator creator;

        public Polymorphism() {
        }

        public Polymorphism(PolymorphismId id, InstanceCreator creator) {
            this.id = id;
            this.creator = creator;
        }
    }

    public class PolymorphismId {
        public readonly Type interfaceClass;
        public readonly int typeNumber;

        public PolymorphismId(Type interfaceClass, int typeNumber) {
            this.interfaceClass = interfaceClass;
            this.typeNumber = typeNumber;
        }

        public override bool Equals(object other) {
            if (other == null) {
                return false;
            }

            if (!(other is PolymorphismId)) {
                return false;
            }

            PolymorphismId o = (PolymorphismId)other;
            // The type and the number are compared by value, so an id built freshly by the reader
            // matches a registered id with the same type and number when used as a dictionary key.
            if (!interfaceClass.Equals(o.interfaceClass)) {
                return false;
            }

            if (typeNumber != o.typeNumber) {
                return false;
            }

            return true;
        }

        public override int GetHashCode() {
            // The type hash and the number are combined by XOR from a seed of 1, so equal ids
            // always give equal hashes, as the dictionaries require.
            int hash = 1;
            if (interfaceClass != null) {
                hash ^= interfaceClass.GetHashCode();
            }

            if (typeNumber != 0) {
                hash ^= typeNumber.GetHashCode();
            }

            return hash;
        }
    }
}
