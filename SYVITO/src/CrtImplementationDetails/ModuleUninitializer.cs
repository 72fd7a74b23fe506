/*
 * Keeps a process-wide stack of EventHandler callbacks and runs them when the current AppDomain
 * unloads or the process exits. The static constructor builds the lock and then the single
 * instance, whose constructor hooks one dispatcher to both events. AddHandler pushes callbacks
 * under the shared lock, and the dispatcher takes the same lock to invoke each one with the
 * event's source and arguments. Since a Stack enumerates from the top, the last handler registered
 * runs first.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;

namespace CrtImplementationDetails
{
    internal class ModuleUninitializer : Stack
    {
		internal static ModuleUninitializer _ModuleUninitializer;

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
			bool lockTaken = false;

			RuntimeHelpers.PrepareConstrainedRegions();

			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter( @lock, ref lockTaken );
				// Prepares the handler ahead of time so it can later run inside the dispatcher's
				// constrained region.
				RuntimeHelpers.PrepareDelegate(handler);
				Push( handler );
			}
			finally
			{
				if ( lockTaken )
					Monitor.Exit( @lock );
			}
        }
        

        [SecurityCritical]
		static ModuleUninitializer()
		{
			// The lock has to exist before the instance is created, because AddHandler on that
			// instance enters it.
			@lock = new object();
			_ModuleUninitializer = new ModuleUninitializer();
		}
        

        private static object @lock;
        

        [SecuritySafeCritical]
		private ModuleUninitializer()
        {
            EventHandler handler = SingletonDomainUnload;
            AppDomain.CurrentDomain.DomainUnload += handler;
			AppDomain.CurrentDomain.ProcessExit += handler;
        }
        
        [SecurityCritical, PrePrepareMethod]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();

			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter( @lock, ref lockTaken );
				IEnumerator enumerator = GetEnumerator();

				try
				{
					// Handlers are enumerated, not popped, so the stack stays intact and each
					// subscribed event that fires runs all of them.
					while ( enumerator.MoveNext() )
						( ( EventHandler )enumerator.Current ).Invoke( source, arguments );
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;

					if ( disposable != null )
						disposable.Dispose();
				}
			}
			finally
			{
				if ( lockTaken )
					Monitor.Exit( @lock );
			}
        }
    }
}

namespace CrtImplementationDetails
{
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : Exception
    {
		protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context)
			: base( info, context )
		{
		}

		public OpenMPWithMultipleAppdomainsException()
		{
		}
	}
}
