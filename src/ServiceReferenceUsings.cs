// The generated device_control client, its messages and data types are in Mivolix.ExtensionServices;
// the code that talks to the printer names them unqualified.
global using Mivolix.ExtensionServices;
