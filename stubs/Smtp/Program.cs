// Stands in for the agency's mail server (the apps' MailSender: Config.xml MailServer and MailPort, signing in with
// MailUserId). It takes any sign-in and keeps each message it receives as a .eml file in the folder given; nothing is
// sent on. Start: dotnet Smtp.dll <port> <folder>
using System;
using System.Buffers;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using SmtpServer;
using SmtpServer.Authentication;
using SmtpServer.ComponentModel;
using SmtpServer.Protocol;
using SmtpServer.Storage;

int port = int.Parse(args[0]);
string folder = Directory.CreateDirectory(args[1]).FullName;
var options = new SmtpServerOptionsBuilder().ServerName("localhost")
    .Endpoint(e => e.Port(port).AllowUnsecureAuthentication(true).AuthenticationRequired(false)).Build();
var services = new SmtpServer.ComponentModel.ServiceProvider();
services.Add(new Kept(folder));
services.Add(new AnyUser());
Console.WriteLine("Mail server stand-in on port " + port + ", keeping messages in " + folder);
await new SmtpServer.SmtpServer(options, services).StartAsync(CancellationToken.None);

sealed class Kept(string folder) : MessageStore
{
    public override async Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
    {
        await File.WriteAllBytesAsync(Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N")[..8] + ".eml"), buffer.ToArray(), cancellationToken);
        return SmtpResponse.Ok;
    }
}

sealed class AnyUser : UserAuthenticator
{
    public override Task<bool> AuthenticateAsync(ISessionContext context, string user, string password, CancellationToken cancellationToken) => Task.FromResult(true);
}
