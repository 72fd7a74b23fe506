/*
 * Declares a delegate for cancellable file-node events, the send and response states of a batch
 * item, and an interface for objects that report their full path.
 */
using System.Windows.Forms;
using GalbeNor.Core;
using MireTro.Core.Sms;
using System.Threading;
using ExControls;
using System.Runtime.CompilerServices;
using SYVITO;
using CrtImplementationDetails;
using MireTro.Core.Arq;
using MireTro.Core;
using MireTro.Core.Error;
using IxneVia.Core.Gui;
using SYVITO.Properties;
using EvlaRex.Components.Localization;
using Timer = System.Windows.Forms.Timer;
using StringResources = IdiomaResources;

namespace SYVITO
{
	internal delegate void CancelFileNodeEventHandler(object sender, CancelFileNodeEventArgs e);

	/// <summary>
	/// Values rise with progress: 0 is not sent, 1 and 2 are send outcomes, 3 and 4 are response
	/// outcomes.
	/// </summary>
	public enum LoteItemEstado
	   : sbyte
	{
		RespuestaError = 4,
		RespuestaCorrecta = 3,
		EnvioError = 2,
		EnvioCorrecto = 1,
		NoEnviado = 0,
	}
}

internal interface IEnrutable
{
	string GetPathCompleto();
}
