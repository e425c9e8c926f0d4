/*
 * Adds a solid-colour background object to the host's current layer when drawn, then switches the
 * host back to its default designer. The host reference is set by NotifyConnect and cleared by
 * NotifyDisconnect, so Draw needs a connected host.
 */
using Aurigma.GraphicsMill.WinControls;
using System.Windows.Forms;
using System;
using System.Drawing;

namespace TelraTor
{

	public sealed class SolidBackgroundVObjectCreateDesigner : IDesigner
	{
		private IVObjectHost _vObjectHost;
		public Color clr;
		[System.CLSCompliant(false)]
		public SolidBackgroundVObject[] _objects;
		public SolidBackgroundVObjectCreateDesigner(Color _clr)
		{
			clr = _clr;
			_vObjectHost = null;
			// An empty array rather than null, so VObjects always returns a usable array.
			_objects = new SolidBackgroundVObject[0];
		}

		public void Draw(Graphics g)
		{
			SolidBackgroundVObject solid = new SolidBackgroundVObject(clr);
			// Index 0 puts the background ahead of every object already in the layer's list.
			_vObjectHost.CurrentLayer.VObjects.Insert(0, solid);
			// Handing control back right after inserting keeps this designer from adding a second
			// background.
			_vObjectHost.CurrentDesigner = _vObjectHost.DefaultDesigner;
		}

		public bool Connected
		{
			get
			{
				return (_vObjectHost != null);
			}
		}

		public IVObject[] VObjects
		{
			get
			{
				return _objects;
			}
		}

		public void NotifyConnect(IVObjectHost vObjectHost)
		{
			_vObjectHost = vObjectHost;
		}

		public void NotifyDisconnect()
		{
			_vObjectHost = null;
		}

		public bool NotifyKeyDown(KeyEventArgs e)
		{
			return true;
		}

		public bool NotifyKeyUp(KeyEventArgs e)
		{
			return true;
		}

		public bool NotifyMouseDoubleClick(EventArgs e)
		{
			return true;
		}

		public bool NotifyMouseDown(MouseEventArgs e)
		{
			return false;
		}

		public bool NotifyMouseMove(MouseEventArgs e)
		{
			return true;
		}

		public bool NotifyMouseUp(MouseEventArgs e)
		{
			return true;
		}

		public void UpdateSettings()
		{

		}
	}
}
