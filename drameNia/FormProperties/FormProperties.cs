using System;
using System.Drawing;
using System.Windows.Forms;

namespace drameNia.FormProperties
{
	/// <summary>
	/// Placement of a window: its state, visibility, normal bounds and minimized/maximized positions.
	/// </summary>
	/// <remarks>
	/// A value type, so an unassigned field is usable as it is; its zero size means "no placement stored".
	/// </remarks>
	public struct WindowDisplaySettings
	{
		public FormWindowState State;
		public bool Displayed;
		public int PosX;
		public int PosY;
		public int MinPosX;
		public int MinPosY;
		public int MaxPosX;
		public int MaxPosY;
		public int SizeH;
		public int SizeV;
	}



	/// <summary>
	/// Reads and applies the placement of a window given by its handle.
	/// </summary>
	public static class FormProperties
	{
		/// <summary>
		/// Apply a placement to a window. A placement with no size leaves the window as it is.
		/// </summary>
		public static void SetPlacement(IntPtr hWnd, WindowDisplaySettings settings)
		{
			Form form = Control.FromHandle(hWnd) as Form;
			if (form == null || settings.SizeH <= 0 || settings.SizeV <= 0)
			{
				return;
			}

			form.WindowState = FormWindowState.Normal;
			form.Bounds = new Rectangle(settings.PosX, settings.PosY, settings.SizeH, settings.SizeV);
			form.WindowState = settings.State;
		}

		/// <summary>
		/// Read the placement of a window.
		/// </summary>
		public static WindowDisplaySettings GetPlacement(IntPtr hWnd)
		{
			WindowDisplaySettings settings = new WindowDisplaySettings();
			Form form = Control.FromHandle(hWnd) as Form;
			if (form == null)
			{
				return settings;
			}

			Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
			settings.State = form.WindowState;
			settings.Displayed = form.Visible;
			settings.PosX = bounds.X;
			settings.PosY = bounds.Y;
			settings.SizeH = bounds.Width;
			settings.SizeV = bounds.Height;
			settings.MinPosX = settings.MaxPosX = bounds.X;
			settings.MinPosY = settings.MaxPosY = bounds.Y;
			return settings;
		}
	}
}
