/*
 * Typed list of Camera objects that also tracks one current camera, which any caller can read but
 * only SetCurrentCamera can change.
 */
using System;
using System.Collections;

namespace Dranefen.Showroom
{
	public sealed class CameraCollection : System.Collections.CollectionBase
	{
		private Camera _CurrentCamera;

		public Camera this[int index]
		{
			get { return (Camera)this.List[index]; }
 			set { this.List[index] = value; }
		}

		public Camera CurrentCamera
		{
			get { return this._CurrentCamera; }
		}

		public void Add(Camera camera)
		{
			this.List.Add(camera);
		}

		public void Remove(Camera camera)
		{
			this.List.Remove(camera);
		}

		public bool Contains(Camera camera)
		{
			return this.List.Contains(camera);
		}

		/// <summary>
		/// Adds the camera first if it is absent, so a camera set here is in the list. A later
		/// Remove leaves CurrentCamera unchanged.
		/// </summary>
		public void SetCurrentCamera(Camera camera)
		{
			if (!this.Contains(camera))
				this.Add(camera);

			this._CurrentCamera = camera;
		}

	}
}
