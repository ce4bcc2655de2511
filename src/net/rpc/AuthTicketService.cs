/*
 * Holds an auth ticket with its expiry, device id and user id; it counts as authorised only while
 * the ticket is non-empty.
 */
namespace net.rpc {
    public class AuthTicketService {
        public string ticket;
        public long expiryTime;
        public string deviceId;
        public string userId;

        public AuthTicketService() {
            this.ticket = null;

            this.deviceId = null;
            this.userId = null;
        }

        public bool Authorised {
            get { return !string.IsNullOrEmpty(ticket); }
        }
    }
}
