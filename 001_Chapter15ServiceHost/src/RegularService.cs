/*
 * Defines a standard WCF contract without web attributes, whose single operation echoes its input
 * inside a fixed sentence; it also requires ASP.NET compatibility hosting.
 */
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace Chapter15ServiceHost
{
    [ServiceContract]
    public interface IRegularService
    {
        [OperationContract]
        string GetSomeString(string input);
    }

    [AspNetCompatibilityRequirements
        (RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    public class RegularService:IRegularService
    {
        public string GetSomeString(string input)
        {
            // A null input concatenates as empty text, giving "You sent  to a regular web
            // service."
            return "You sent " + input + 
                " to a regular web service.";
        }
    }
}
