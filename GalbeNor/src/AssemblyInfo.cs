using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

// Información general sobre un ensamblado se controla a través del siguiente 
// conjunto de atributos. Cambie estos atributos para modificar la información
// asociada a un ensamblado.

[assembly: AssemblyTitle("GalbeNor")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Microinformática Sydevia S.L.L.")]
[assembly: AssemblyProduct("GalbeNor")]
[assembly: AssemblyCopyright("Copyright © Microinformática Sydevia 2011-2012")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: ComVisibleAttribute(false)]
[assembly: CLSCompliantAttribute(true)]
[assembly: SecurityPermission(SecurityAction.RequestMinimum, UnmanagedCode=true)]

// El siguiente GUID es para el identificador de typelib, si este proyecto se expone a COM
[assembly: Guid("80fb9c2d-82a0-4e91-bde9-d394254a25fb")]

// La información de versión para un ensamblado consta de los cuatro valores siguientes:
//
//      Versión principal
//      Versión secundaria 
//      Número de versión
//      Revisión
//
// Puede especificar todos los valores o establecer los números de número de versión y de revisión predeterminados
// utilizando el asterisco ('*'), como se muestra a continuación:

[assembly: AssemblyVersion("1.0.*")]
