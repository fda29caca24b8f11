/*
 * Lists the message commands and the connection states that the TCP client reports through its
 * status.
 */
namespace TCPIP_LIB {
    public enum DataGramCommand {
        Login,
        Logout,
        Message,
        List,
        None
    }
    public enum IP_Status {
        IP_Inactive,
        IP_UDP_Active, 
        IP_TCP_Active, 
        IP_TCP_Connected,
        IP_TCP_UnableToConnect,
        IP_Error, 
        IP_Unknown
    }
}
