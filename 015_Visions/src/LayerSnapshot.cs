/*
 * Pairs a Layer with a double offset and gives the pair value equality. The constructor sets both
 * fields through private setters, so a snapshot keeps its values after creation. Equals, == and !=
 * compare the layer and the offset, and GetHashCode combines the hashes of both.
 */
using System;
using Dranefen.General;
using Dranefen.PluginsInterface.AutoDesigner;

internal sealed class LayerSnapshot : IEquatable<LayerSnapshot>
{
	private Layer layer;
	private double offset;

	public LayerSnapshot(Layer layer, double offset)
	{
		SetLayer(layer);
		SetOffset(offset);
	}

	public Layer GetLayer()
	{
		return this.layer;
	}

	private void SetLayer(Layer layer)
	{
		this.layer = layer;
	}

	public double GetOffset()
	{
		return this.offset;
	}

	private void SetOffset(double value)
	{
		this.offset = value;
	}

	/// <summary>
	/// A null argument gives false. Otherwise layers are compared with Layer's == and offsets
	/// exactly, so 0.1+0.2 and 0.3 count as different.
	/// </summary>
	public bool Equals(LayerSnapshot other)
	{
		LayerSnapshot snapshot = other;
		if (object.ReferenceEquals(snapshot, null))
			return false;
		if (this.GetLayer() == snapshot.GetLayer())
			return this.GetOffset() == snapshot.GetOffset();
		return false;
	}

	public override bool Equals(object other)
	{
		// An object that is not a snapshot becomes null through as, and so compares unequal.
		return Equals(other as LayerSnapshot);
	}

	public static bool operator != (LayerSnapshot left, LayerSnapshot right)
	{
		var leftNull = object.ReferenceEquals(left, null);
		bool rightNull = object.ReferenceEquals(right, null);
		// If only one side is null, the operands differ and != is true; if both are null, it is
		// false.
		if (leftNull || rightNull)
			return leftNull != rightNull;
		return left.GetLayer() != right.GetLayer() || left.GetOffset() != right.GetOffset();
	}

	public static bool operator == (LayerSnapshot left,  LayerSnapshot right)
	{
		var leftNull = object.ReferenceEquals(left, null);
		bool rightNull = object.ReferenceEquals(right, null);
		if (leftNull || rightNull)
			return leftNull == rightNull;
		return left.GetLayer() == right.GetLayer() && left.GetOffset() == right.GetOffset();
	}

	public override int GetHashCode()
	{
		double obj = GetOffset();
		// Integer division halves the offset's hash (7 becomes 3) before it is added to the
		// layer's hash.
		return GetLayer().GetHashCode() + obj.GetHashCode()/2;
	}
}
