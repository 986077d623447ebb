/*
 * Produces a set of child products of one class under a parent product of another class, and
 * exposes an equality comparer for products. Because TClass is contravariant, a generator for a
 * base type can serve where one for a derived type is expected.
 */
using System.Collections.Generic;

namespace GALVETIX.Watch.UI.WPF.Network.XTree.Generator
{
	public interface ITreeItemGenerator<in TClass, TProduct>
	{
		// ReSharper disable once UnusedMemberInSuper.Global
		IEqualityComparer<TProduct> Comparer { get; }
		HashSet<TProduct> Generate(TClass parentClass, TProduct parent, TClass childClass);
	}
}
