// Stand-in for Awesome.Iiko.Pos, the maker's own library (not fetched): builds a payment client
// that keeps its logger and authentication data. Nothing in the plug-in calls the client.
using Awesome.Iiko.Pos.Interfaces;
using Awesome.Iiko.Pos.Models;
using Serilog;

namespace Awesome.Iiko.Pos
{
    public sealed class IikoPosClientBuilder
    {
        private ILogger logger;
        private IikoPosAuthenticateData authenticateData;

        public IikoPosClientBuilder SetLogger(ILogger value)
        {
            logger = value;
            return this;
        }

        public IikoPosClientBuilder SetAuthenticateData(IikoPosAuthenticateData value)
        {
            authenticateData = value;
            return this;
        }

        public IPaymentClient GetPaymentClient() => new PaymentClient(logger, authenticateData);

        private sealed class PaymentClient : IPaymentClient
        {
            public PaymentClient(ILogger logger, IikoPosAuthenticateData authenticateData)
            {
                Logger = logger;
                AuthenticateData = authenticateData;
            }

            public ILogger Logger { get; }

            public IikoPosAuthenticateData AuthenticateData { get; }
        }
    }
}

namespace Awesome.Iiko.Pos.Interfaces
{
    public interface IPaymentClient
    {
    }
}

namespace Awesome.Iiko.Pos.Models
{
    public sealed class IikoPosAuthenticateData
    {
        public string Login { get; set; }
        public string Password { get; set; }
        public int? Port { get; set; }
        public string Server { get; set; }
    }
}
