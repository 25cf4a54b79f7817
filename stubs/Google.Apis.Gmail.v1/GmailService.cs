/*
 * Stands in for the NuGet package Google.Apis.Gmail.v1 (the Gmail API client; not served here).
 * A plain stand-in of the sign-in mail service: the service can be created and disposed, but it
 * sends nothing. Users.Messages.Send(...).ExecuteAsync() throws a clear exception, so no caller
 * reports a mail as sent that was not sent.
 * Only the members TalneZo calls: GmailService(BaseClientService.Initializer), GmailService.Scope.GmailSend,
 * Users.Messages.Send(Data.Message, userId).ExecuteAsync(), Dispose(); Data.Message.Raw.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Services;

namespace Google.Apis.Gmail.v1
{
    public class GmailService : IDisposable
    {
        public GmailService(BaseClientService.Initializer initializer)
        {
            if (initializer == null)
                throw new ArgumentNullException(nameof(initializer));
            Users = new UsersResource();
        }

        public virtual UsersResource Users { get; }

        public class Scope
        {
            /// <summary>Send email on your behalf.</summary>
            public const string GmailSend = "https://www.googleapis.com/auth/gmail.send";
        }

        public void Dispose()
        {
        }
    }

    public class UsersResource
    {
        public UsersResource()
        {
            Messages = new MessagesResource();
        }

        public virtual MessagesResource Messages { get; }

        public class MessagesResource
        {
            public virtual SendRequest Send(Data.Message body, string userId)
            {
                return new SendRequest(body, userId);
            }

            public class SendRequest
            {
                public SendRequest(Data.Message body, string userId)
                {
                    Body = body;
                    UserId = userId;
                }

                public Data.Message Body { get; }

                public string UserId { get; }

                public Task<Data.Message> ExecuteAsync()
                {
                    return ExecuteAsync(CancellationToken.None);
                }

                public Task<Data.Message> ExecuteAsync(CancellationToken cancellationToken)
                {
                    throw new NotSupportedException("Odeslání přes Gmail API není v této sestavě k dispozici (knihovna Google.Apis.Gmail.v1 je jen zástupná), e-mail nebyl odeslán. Použijte odesílání přes SMTP server.");
                }
            }
        }
    }
}

namespace Google.Apis.Gmail.v1.Data
{
    public class Message
    {
        /// <summary>The whole message in RFC 2822 form, base64url encoded.</summary>
        public virtual string Raw { get; set; }
    }
}
