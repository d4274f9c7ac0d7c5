// 002's browser base and log event serve 001's browsers and FTP screens; the progress delegate
// that ITransfer takes is 001's own.
global using CBaseBrowser = SimpleShared.Utils.Network.CBaseBrowser;
global using BrowserLoggingEventArgs = SimpleShared.Utils.Network.BrowserLoggingEventArgs;
global using ReportProgressDelegate = SimpleSend.Utils.Network.ReportProgressDelegate;
