// The health transport uses the packet framing, crypter and queues of GALVETIX.Shared (GALVETIX and
// this assembly's Shared folder). Aliases rather than namespace imports, so that its own
// ClientStatus, ConnectionEventArgs and DataRecievedEventArgs keep their names.
global using CommandEnum = GALVETIX.Shared.Network.CommandEnum;
global using NetworkCommand = GALVETIX.Shared.Network.NetworkCommand;
global using ICrypter = GALVETIX.Shared.Common.ICrypter;
global using NetworkCrypter = GALVETIX.Shared.Network.NetworkCrypter;
global using ConverterBinaryLE = GALVETIX.Shared.Network.ConverterBinaryLE;
global using CriticalErrorEventArgs = GALVETIX.Shared.Network.CriticalErrorEventArgs;
global using NetworkException = GALVETIX.Shared.Network.NetworkException;
global using NetworkConnectionParam = GALVETIX.Shared.Network.NetworkConnectionParam;
global using ThreadManager = GALVETIX.Shared.Common.ThreadManager;
global using GALVETIX.Shared.AsyncQueue;
global using TcpNetworkStream = GALVETIX.Shared.Network.TcpNetworkStream;
global using HealthXml_Helper = GALVETIX.Common.Helpers.Xml_Helper;
global using ISerializeXml = GALVETIX.Common.Interfaces.ISerializeXml;
