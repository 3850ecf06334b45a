// The generated device_control client and its data types name each other unqualified across the
// namespaces that the service reference was generated into.
global using Mivolix.ExtensionServices;
global using CloudConnectAgentApp.PrintShopAdminServer;
