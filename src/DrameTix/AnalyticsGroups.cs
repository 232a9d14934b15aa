using System;
using System.Collections.Generic;

namespace DrameTix
{
    // The analytics charts group licence rows and bind to these results; they hold what were
    // anonymous types: a key with its count, compared by value so they can key a grouping.

    public sealed class DateValuePair<TDate, TValue>
    {
        /// <summary>
        /// This and the other result classes keep reference equality, so two instances with the
        /// same values stay distinct as grouping keys.
        /// </summary>
        public DateValuePair(TDate date, TValue value) { Date = date; Value = value; }
        public TDate Date { get; }
        public TValue Value { get; }
    }

    public sealed class LabelCount<TLabel, TCount>
    {
        public LabelCount(TLabel label, TCount count) { Label = label; Count = count; }
        public TLabel Label { get; }
        public TCount Count { get; }
    }

    public sealed class NamedCount<TName, TCount>
    {
        public NamedCount(TName name, TCount count) { Name = name; Count = count; }
        public TName Name { get; }
        public TCount Count { get; }
    }

    public sealed class ProductCount<TProduct, TCount>
    {
        public ProductCount(TProduct product, TCount count) { Product = product; Count = count; }
        public TProduct Product { get; }
        public TCount Count { get; }
    }

    public sealed class LicenseCount<TLicenseModel, TCount>
    {
        public LicenseCount(TLicenseModel licenseModel, TCount count) { LicenseModel = licenseModel; Count = count; }
        public TLicenseModel LicenseModel { get; }
        public TCount Count { get; }
    }

    public sealed class ProductVersionKey<TProduct, TVersion> : IEquatable<ProductVersionKey<TProduct, TVersion>>
    {
        public ProductVersionKey(TProduct product, TVersion version) { Product = product; Version = version; }
        public TProduct Product { get; }
        public TVersion Version { get; }

        /// <summary>
        /// A null other is never equal. Null components compare through the default comparers, so
        /// two keys whose versions are both null are equal.
        /// </summary>
        public bool Equals(ProductVersionKey<TProduct, TVersion> other)
        {
            return other != null && EqualityComparer<TProduct>.Default.Equals(Product, other.Product)
                && EqualityComparer<TVersion>.Default.Equals(Version, other.Version);
        }

        /// <summary>
        /// Any object of another type becomes null through the cast and so compares unequal.
        /// </summary>
        public override bool Equals(object obj) { return Equals(obj as ProductVersionKey<TProduct, TVersion>); }

        /// <summary>
        /// Order-sensitive hash: 31 times the product hash plus the version hash. With product hash
        /// 2 and version hash 5 that gives 67, while the swapped pair gives 157. The multiply can
        /// overflow int and wraps unless the build enables checked arithmetic.
        /// </summary>
        public override int GetHashCode()
        {
            return EqualityComparer<TProduct>.Default.GetHashCode(Product) * 31 + EqualityComparer<TVersion>.Default.GetHashCode(Version);
        }
    }

    public sealed class ProductVersionCount<TProduct, TVersion, TCount>
    {
        public ProductVersionCount(TProduct product, TVersion version, TCount count) { Product = product; Version = version; Count = count; }
        public TProduct Product { get; }
        public TVersion Version { get; }
        public TCount Count { get; }
    }

    public sealed class GroupKey<TProduct, TEdition> : IEquatable<GroupKey<TProduct, TEdition>>
    {
        public GroupKey(TProduct product, TEdition edition) { Product = product; Edition = edition; }
        public TProduct Product { get; }
        public TEdition Edition { get; }

        public bool Equals(GroupKey<TProduct, TEdition> other)
        {
            return other != null && EqualityComparer<TProduct>.Default.Equals(Product, other.Product)
                && EqualityComparer<TEdition>.Default.Equals(Edition, other.Edition);
        }

        public override bool Equals(object obj) { return Equals(obj as GroupKey<TProduct, TEdition>); }

        /// <summary>
        /// Same combining scheme as ProductVersionKey, so equal keys always hash alike, which
        /// grouping relies on.
        /// </summary>
        public override int GetHashCode()
        {
            return EqualityComparer<TProduct>.Default.GetHashCode(Product) * 31 + EqualityComparer<TEdition>.Default.GetHashCode(Edition);
        }
    }

    public sealed class GroupSummary<TProduct, TEdition, TCount>
    {
        public GroupSummary(TProduct product, TEdition edition, TCount count) { Product = product; Edition = edition; Count = count; }
        public TProduct Product { get; }
        public TEdition Edition { get; }
        public TCount Count { get; }
    }
}
