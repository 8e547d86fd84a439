/*
 * A web behaviour that swaps in its own request reader and error handler for each endpoint and
 * makes JSON the default reply format. RequestFormatter either hands reading to the base formatter
 * or, for wrapped bodies, reads the body itself. Any failure while reading is rethrown as
 * BadRequestException. StatusErrorHandler then turns that exception type into an empty 400 reply
 * and any other error into an empty 500.
 */
using System;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using System.Xml;

namespace BRIRARA.KB.Services
{
    /// <summary>
    /// Works around Mono's WCF web stack, which reads a wrapped request body once per parameter (so
    /// a body of two or more members fails) and ends the whole process when it writes the fault for
    /// a body or query value that can't be converted. Every web endpoint uses this behaviour: a
    /// wrapped body is read once here, and a request that can't be read is answered 400 Bad Request.
    /// </summary>
    public class MonoWebHttpBehavior : WebHttpBehavior
    {
        public MonoWebHttpBehavior()
        {
            // Operations that set no response format of their own reply in JSON.
            DefaultOutgoingResponseFormat = WebMessageFormat.Json;
        }

        protected override IDispatchMessageFormatter GetRequestDispatchFormatter(OperationDescription operationDescription, ServiceEndpoint endpoint)
        {
            WebInvokeAttribute invoke = operationDescription.Behaviors.Find<WebInvokeAttribute>();
            // Only the WrappedRequest body style is read here; a null parts collection tells
            // RequestFormatter to use the base formatter instead.
            bool wrapped = invoke != null && invoke.BodyStyle == WebMessageBodyStyle.WrappedRequest;
            return new RequestFormatter(base.GetRequestDispatchFormatter(operationDescription, endpoint), wrapped ? operationDescription.Messages[0].Body.Parts : null);
        }

        protected override void AddServerErrorHandlers(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            // The base method is not called, so StatusErrorHandler is added in place of the
            // handlers WebHttpBehavior would add.
            endpointDispatcher.ChannelDispatcher.ErrorHandlers.Add(new StatusErrorHandler());
        }

        private class BadRequestException : Exception
        {
            public BadRequestException(Exception inner) : base(inner.Message, inner)
            {
            }
        }

        private class RequestFormatter : IDispatchMessageFormatter
        {
            private readonly IDispatchMessageFormatter inner;
            private readonly MessagePartDescriptionCollection wrappedParts;

            public RequestFormatter(IDispatchMessageFormatter inner, MessagePartDescriptionCollection wrappedParts)
            {
                this.inner = inner;
                this.wrappedParts = wrappedParts;
            }

            public void DeserializeRequest(Message message, object[] parameters)
            {
                try
                {
                    if (wrappedParts == null)
                        inner.DeserializeRequest(message, parameters);
                    else
                        ReadWrappedBody(message, parameters);
                }
                catch (Exception e)
                {
                    // Wrapping every read failure is what lets ProvideFault tell a client error
                    // (400) from any other error (500).
                    throw new BadRequestException(e);
                }
            }

            private void ReadWrappedBody(Message message, object[] parameters)
            {
                // Every part starts at its type's default, so a member missing from the body
                // leaves an int parameter at 0 and a string parameter null.
                foreach (MessagePartDescription part in wrappedParts)
                    parameters[part.Index] = part.Type.IsValueType ? Activator.CreateInstance(part.Type) : null;
                // An empty body yields those defaults rather than an error.
                if (message.IsEmpty)
                    return;

                XmlDictionaryReader reader = message.GetReaderAtBodyContents();
                // Steps inside the wrapping object; the loop stops at its end element.
                reader.ReadStartElement();
                while (reader.IsStartElement())
                {
                    // Names match case-sensitively, and an unknown member is skipped. If a member
                    // appears twice, the later value overwrites the earlier one.
                    MessagePartDescription part = wrappedParts.FirstOrDefault(p => p.Name == reader.LocalName);
                    if (part == null)
                        reader.Skip();
                    else
                        parameters[part.Index] = new DataContractJsonSerializer(part.Type).ReadObject(reader, false);
                }
            }

            public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
            {
                // Replies are written by the base formatter unchanged.
                return inner.SerializeReply(messageVersion, parameters, result);
            }
        }

        private class StatusErrorHandler : IErrorHandler
        {
            /// <summary>
            /// Mono asks ProvideFault only when no handler has taken the error here.
            /// </summary>
            public bool HandleError(Exception error)
            {
                return false;
            }

            public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
            {
                HttpResponseMessageProperty response = new HttpResponseMessageProperty();
                response.StatusCode = error is BadRequestException ? HttpStatusCode.BadRequest : HttpStatusCode.InternalServerError;
                // The reply body is empty; only the status code set through the HTTP response
                // property tells the client what failed.
                fault = Message.CreateMessage(version, null);
                fault.Properties[HttpResponseMessageProperty.Name] = response;
            }
        }
    }
}
