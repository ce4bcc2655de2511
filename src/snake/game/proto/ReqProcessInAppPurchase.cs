/*
 * Packs an in-app purchase request: a receipt message at field 1, a product message at field 4, a
 * bundle product id string at field 5, and two Currency lists at fields 2 and 3. It converts the
 * request to and from protobuf wire format. Nested messages are written and sized through their
 * own encoding. The two lists go through FieldCodec using the static FieldMeta descriptors at the
 * end of the class, which WriteTo, CalculateSize and ReadFrom all share. The copy constructor
 * clones nested values through Cloner, while MergeFrom merges nested messages into the existing
 * instances and appends list entries.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Map;
using Google.Protobuf.WellKnownTypes;
using protobuf;
using snake.game.model;
using snake.gameconfig.iap;
using System;
using System.Collections.Generic;

namespace snake.game.proto
{
    public class ReqProcessInAppPurchase : IMessage<ReqProcessInAppPurchase>, IMessage, IEquatable<ReqProcessInAppPurchase>, IDeepCloneable<ReqProcessInAppPurchase>
    {
        public IAPReceipt receipt;
        public IAPProduct product;
        public string bundleProductId;
        /// <summary>
        /// Both lists start empty. GetHashCode, WriteTo, CalculateSize and MergeFrom use them
        /// without a null test, so they must not be set to null.
        /// </summary>
        public List<Currency> currenciesBefore = new List<Currency>();
        public List<Currency> currenciesAfter = new List<Currency>();
        public ReqProcessInAppPurchase()
        {
        }
        public ReqProcessInAppPurchase(ReqProcessInAppPurchase other) : this()
        {
            // Nested messages are cloned only when present, so a null receipt or product stays
            // null instead of becoming an empty message.
            if (other.receipt != null)
            {
                this.receipt = Cloner.Clone<IAPReceipt>(other.receipt);
            }
            else
            {
                this.receipt = null;
            }
            if (other.product != null)
            {
                this.product = Cloner.Clone<IAPProduct>(other.product);
            }
            else
            {
                this.product = null;
            }
            this.bundleProductId = other.bundleProductId;
            // Replaces the empty lists from the field initializers with what Cloner returns for
            // other's lists.
            this.currenciesBefore = Cloner.Clone<Currency>(other.currenciesBefore);
            this.currenciesAfter = Cloner.Clone<Currency>(other.currenciesAfter);
        }
        public ReqProcessInAppPurchase Clone()
        {
            return new ReqProcessInAppPurchase(this);
        }
        public object CloneMessage()
        {
            return new ReqProcessInAppPurchase(this);
        }
        public override bool Equals(object other)
        {
            return this.Equals(other as ReqProcessInAppPurchase);
        }
        public bool Equals(ReqProcessInAppPurchase other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Comparator.Equals(this.receipt, other.receipt))
            {
                return false;
            }
            if (!Comparator.Equals(this.product, other.product))
            {
                return false;
            }
            if (!Comparator.Equals(this.bundleProductId, other.bundleProductId))
            {
                return false;
            }
            if (!Comparator.Equals(this.currenciesBefore, other.currenciesBefore))
            {
                return false;
            }
            if (!Comparator.Equals(this.currenciesAfter, other.currenciesAfter))
            {
                return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            // Nested messages are XORed in whenever they are non-null, without the empty check
            // used for the string. Both lists are always folded in, so a null list throws here.
            int num = 1;
            if (this.receipt != null)
            {
                num ^= this.receipt.GetHashCode();
            }
            if (this.product != null)
            {
                num ^= this.product.GetHashCode();
            }
            if (this.bundleProductId != null && this.bundleProductId.Length != 0)
            {
                num ^= this.bundleProductId.GetHashCode();
            }
            num ^= this.currenciesBefore.GetHashCode();
            return num ^ this.currenciesAfter.GetHashCode();
        }
        public void WriteTo(CodedOutputStream output)
        {
            // Writes fields in the order 1, 4, 5, then the lists at 2 and 3. ReadFrom accepts this
            // order because it dispatches on each tag as it arrives.
            if (this.receipt != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(this.receipt);
            }
            if (this.product != null)
            {
                output.WriteTag(4, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(this.product);
            }
            if (this.bundleProductId != null)
            {
                output.WriteTag(5, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.bundleProductId);
            }
            // FieldCodec writes each list using the tag and codec held in its FieldMeta, so field
            // numbers 2 and 3 come from the descriptors rather than from literals here.
            FieldCodec.WriteTo<Currency>(output, ReqProcessInAppPurchase.currenciesBeforeMeta, this.currenciesBefore);
            FieldCodec.WriteTo<Currency>(output, ReqProcessInAppPurchase.currenciesAfterMeta, this.currenciesAfter);
        }
        public int CalculateSize()
        {
            int num = 0;
            if (this.receipt != null)
            {
                // Each nested message costs one tag byte plus ComputeMessageSize for its body and
                // length prefix. List sizes come from FieldCodec with the same descriptors WriteTo
                // uses, which keeps the count in step with the bytes.
                num += 1 + CodedOutputStream.ComputeMessageSize(this.receipt);
            }
            if (this.product != null)
            {
                num += 1 + CodedOutputStream.ComputeMessageSize(this.product);
            }
            if (this.bundleProductId != null)
            {
                num += 1 + CodedOutputStream.ComputeStringSize(this.bundleProductId);
            }
            num += FieldCodec.CalculateSize<Currency>(ReqProcessInAppPurchase.currenciesBeforeMeta, this.currenciesBefore);
            return num + FieldCodec.CalculateSize<Currency>(ReqProcessInAppPurchase.currenciesAfterMeta, this.currenciesAfter);
        }
        public void MergeFrom(ReqProcessInAppPurchase other)
        {
            if (other == null)
            {
                return;
            }
            // A present nested message is merged into this side's message, and an empty one is
            // created first if none exists. Fields not set in other therefore survive, and a null
            // in other leaves this side's message untouched.
            if (other.receipt != null)
            {
                if (this.receipt == null)
                {
                    this.receipt = new IAPReceipt();
                }
                this.receipt.MergeFrom(other.receipt);
            }
            if (other.product != null)
            {
                if (this.product == null)
                {
                    this.product = new IAPProduct();
                }
                this.product.MergeFrom(other.product);
            }
            // The string is overwritten, null included, while the lists are appended to. Merging
            // the same message twice doubles the list entries, and AddRange throws if other's list
            // is null.
            this.bundleProductId = other.bundleProductId;
            this.currenciesBefore.AddRange(other.currenciesBefore);
            this.currenciesAfter.AddRange(other.currenciesAfter);
        }
        public void ReadFrom(CodedInputStream input)
        {
            uint num;
            // The loop ends when ReadTag returns 0. The order of cases does not matter because
            // each tag is matched by its field number.
            while ((num = input.ReadTag()) != 0u)
            {
                switch (WireFormat.GetTagFieldNumber(num))
                {
                    default:
                        {
                            input.SkipLastField();
                            break;
                        }
                    case 1:
                        {
                            // An existing receipt is passed to ReadMessage as it is rather than
                            // replaced. Only a missing one gets a fresh instance.
                            if (this.receipt == null)
                            {
                                this.receipt = new IAPReceipt();
                            }
                            input.ReadMessage(this.receipt);
                            break;
                        }
                    case 4:
                        {
                            if (this.product == null)
                            {
                                this.product = new IAPProduct();
                            }
                            input.ReadMessage(this.product);
                            break;
                        }
                    case 5:
                        {
                            this.bundleProductId = input.ReadString();
                            break;
                        }
                    case 2:
                        {
                            // Each decoded Currency is appended through the callback, so entries
                            // already in the list are kept and repeated field-2 tags accumulate.
                            FieldCodec.ReadInto<Currency>(input, ReqProcessInAppPurchase.currenciesBeforeMeta, delegate (Currency v)
                            {
                                this.currenciesBefore.Add(v);
                            });
                            break;
                        }
                    case 3:
                        {
                            FieldCodec.ReadInto<Currency>(input, ReqProcessInAppPurchase.currenciesAfterMeta, delegate (Currency v)
                            {
                                this.currenciesAfter.Add(v);
                            });
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Descriptor for currenciesBefore: field 2, length-delimited, with a codec whose factory
        /// builds a new Currency for every element read. Static initializers run before the type is
        /// first used, so the descriptor is ready before any instance reads or writes.
        /// </summary>
        public static FieldMeta<Currency> currenciesBeforeMeta =
            new FieldMeta<Currency>(false, 2, WireFormat.WireType.LengthDelimited,
                new MessageClassCodec<Currency>(new MessageClassCodec<Currency>.Factory(() =>
                {
                    return new Currency();
                })));

        /// <summary>
        /// Same descriptor shape for currenciesAfter at field 3. This number must match both case 3
        /// in ReadFrom and what WriteTo emits for this list.
        /// </summary>
        public static FieldMeta<Currency> currenciesAfterMeta =
            new FieldMeta<Currency>(false, 3, WireFormat.WireType.LengthDelimited,
                new MessageClassCodec<Currency>(new MessageClassCodec<Currency>.Factory(() =>
                {
                    return new Currency();
                })));
    }
}
