/*
 * Exposes a WCF service over HTTP with XML bodies and two operations: a GET on /Customers that
 * returns ten generated customers, and a POST on /UploadedCustomers that takes one customer from
 * the request body and writes its name to debug output. The contract uses XmlSerializer, so
 * Customer and Address go over the wire through their public properties marked XmlElement, with
 * Address nested inside Customer. The service demands ASP.NET compatibility mode, so the host must
 * enable it or activation fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Xml.Serialization;
using System.Diagnostics;
namespace Chapter15ServiceHost
{
    [ServiceContract]
    [XmlSerializerFormat]
    public interface IRESTfulService
    {
        /// <summary>
        /// Bare body style means the response body is the serialized array itself, with no wrapper
        /// element named after the operation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", RequestFormat=WebMessageFormat.Xml,
            ResponseFormat=WebMessageFormat.Xml,
            BodyStyle=WebMessageBodyStyle.Bare,
            UriTemplate="/Customers")]
        Customer[] GetCustomers();

        [OperationContract]
        [WebInvoke(Method="POST",RequestFormat=WebMessageFormat.Xml,
            ResponseFormat=WebMessageFormat.Xml,
            BodyStyle=WebMessageBodyStyle.Bare,
            UriTemplate="/UploadedCustomers")]
        void CreateCustomer(Customer cust);

    }

    [AspNetCompatibilityRequirements
        (RequirementsMode=AspNetCompatibilityRequirementsMode.Required)]
    public class RESTfulService:IRESTfulService
    {
        public Customer[] GetCustomers()
        {
            List<Customer> customersList = new List<Customer>();
            // Each pass builds one customer numbered from 1: i = 0 gives LastName "Number 1" and i
            // = 9 gives "Number 10", and all ten share identical address values.
            for (int i = 0; i < 10; i++)
            {
                customersList.Add(new Customer {FirstName="Customer",
                    LastName="Number " + (i+1).ToString(),Address=
                    new Address {City="CustomerVille",
                        Zip="90210",Line1="1 Cust St",State="CU"}});
            }
            return customersList.ToArray();
        }

        /// <summary>
        /// The received customer is only logged and never stored, so it does not appear in later
        /// GetCustomers results.
        /// </summary>
        public void CreateCustomer(Customer cust)
        {
            Debug.WriteLine("Received customer " +
                cust.FirstName + " " + cust.LastName);
        }
    }

    [XmlRoot]
    public class Customer
    {
        private string _firstName;

        [XmlElement]
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }
        private string _lastName;

        [XmlElement]
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }
        private Address _address;

        [XmlElement(ElementName="Address")]
        public Address Address
        {
            get { return _address; }
            set { _address = value; }
        }
    }

    [XmlRoot]
    public class Address
    {
        private string _line1;

        [XmlElement]
        public string Line1
        {
            get { return _line1; }
            set { _line1 = value; }
        }
        private string _city;

        [XmlElement]
        public string City
        {
            get { return _city; }
            set { _city = value; }
        }
        private string _state;

        [XmlElement]
        public string State
        {
            get { return _state; }
            set { _state = value; }
        }
        private string _zip;

        [XmlElement]
        public string Zip
        {
            get { return _zip; }
            set { _zip = value; }
        }

    }
}
