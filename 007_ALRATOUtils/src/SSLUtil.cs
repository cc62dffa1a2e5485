using System;
using System.Net;
using System.Net.Security;

namespace ALRATO.Utils {
public static class SSLUtil {
public static void EnableAnySSL() {
ServicePointManager.Expect100Continue = true;
try {
// This replaces the current protocol set rather than adding to it. If it throws, the setting is
// left unchanged.
ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
} catch(NotSupportedException){
/* AvailableSslProtocols enum is not supported in this verison of mono... */
}
}
} // class SSLUtil
} // namespace
