/*
 * Declares a drive-event delegate and an interface for objects that accept window messages.
 */
using System.Windows.Forms;
using ExControls;
using MireTro.Core.Messages;
using StringResources = IdiomaResources;

namespace SYVITO
{
	 internal delegate void DriveEventHandler(object sender, DriveEventArgs e);
}

internal interface IMensajeable
{
	 void EnviaMensaje(ref Message m);
}
