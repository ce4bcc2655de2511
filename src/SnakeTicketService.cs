/*
 * Authentication ticket holder with an extra battle ticket; Reset clears all four identity fields.
 */
using common;
using sharedlibs.rpc;
using snake.proto;

public class SnakeTicketService : net.rpc.AuthTicketService
{
    public string battleTicket;

    public void Reset()
    {
        deviceId = null;
        userId = null;
        ticket = null;
        battleTicket = null;
    }
}
