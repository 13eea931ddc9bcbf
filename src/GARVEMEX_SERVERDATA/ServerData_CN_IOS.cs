/*
 * ServerData_CN_IOS adds nothing, so every setting is read as in ServerData_GP.
 */
namespace GARVEMEX_SERVERDATA
{
    public class ServerData_CN_IOS : ServerData_GP
    {
    }
}
