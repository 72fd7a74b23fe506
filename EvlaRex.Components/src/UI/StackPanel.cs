/*
 * Stacks a panel's visible children top to bottom with a custom layout engine, placing each one at
 * the display left edge offset by its margins. Children without AutoSize are stretched to the
 * display width minus their horizontal margins, while AutoSize children keep their preferred size.
 * AutoScroll starts on, and when the stack runs past the display height a second pass narrows the
 * widths to make room for the vertical scroll bar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace EvlaRex.Components.UI
{
	public class StackPanel : Panel
	{
		private class StackLayout : LayoutEngine
		{
			/// <summary>
			/// The engine keeps no state, so one shared instance serves every panel.
			/// </summary>
			internal static readonly StackLayout Instance = new StackLayout();

			public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
			{
				StackPanel parent = container as StackPanel;

				if(parent == null)
				{
					return false;
				}

				Rectangle parentDisplayRectangle = parent.DisplayRectangle;
				Point nextControlLocation = parentDisplayRectangle.Location;

				foreach(Control c in parent.Controls)
				{
					if (!c.Visible)
                    {
                        continue;
                    }

					// For example, with margins of 3 and a display origin of (0,0), the first
					// child goes to (3,3); a height of 20 moves Y to 26, and the next child's top
					// margin then puts it at 29, so the margins of adjacent children add up.
					nextControlLocation.Offset(c.Margin.Left, c.Margin.Top);

					c.Location = nextControlLocation;

					Size preferredSize = c.GetPreferredSize(parentDisplayRectangle.Size);

					if (!c.AutoSize)
					{
						preferredSize.Width = parentDisplayRectangle.Width - c.Margin.Left - c.Margin.Right;
					}

					c.Size = preferredSize;

					nextControlLocation.X = parentDisplayRectangle.X;
					nextControlLocation.Y = nextControlLocation.Y + c.Height + c.Margin.Bottom;
				}

				// This second pass only resizes the children; the locations set in the first pass
				// stay the same.
				if(parent.AutoScroll && nextControlLocation.Y > parentDisplayRectangle.Height)
				{
					parentDisplayRectangle.Width -= SystemInformation.VerticalScrollBarWidth;

					foreach(Control c in parent.Controls)
					{
						if (!c.Visible)
                        {
                            continue;
                        }

					    Size preferredSize = c.GetPreferredSize(parentDisplayRectangle.Size);

					    if (!c.AutoSize)
					    {
						    preferredSize.Width = parentDisplayRectangle.Width - c.Margin.Left - c.Margin.Right;
					    }

						c.Size = preferredSize;
					}
				}

				// Returning false tells the caller that the parent itself needs no new layout.
				return false;
			}
		}

		public StackPanel()
		{
			// This setting matches the DefaultValue on the shadowing property, so the designer
			// does not write out the default.
			base.AutoScroll = true;
		}

		[
		DefaultValue(true)
		]
		public new bool AutoScroll
		{
			get
			{
				return base.AutoScroll;
			}
			set
			{
				base.AutoScroll = value;
			}
		}

		public override LayoutEngine LayoutEngine
		{
			get
			{
				return StackLayout.Instance;
			}
		}

		protected override void OnClick(EventArgs e)
		{
			this.Focus();
			base.OnClick(e);
		}
	}
}
