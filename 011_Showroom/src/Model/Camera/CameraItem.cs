/*
 * An Item subclass that Camera uses to hold its position, target and up vectors.
 */
using System;
using SlimDX;

namespace Dranefen.Showroom
{
	public sealed class CameraItem : Item
	{
		private ItemTypes _ItemType;

		public override ItemTypes Type
		{
			get { return this._ItemType; }
		}
	}
}
