using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using Dranefen.General;

namespace Dranefen.Update
{
  /// <summary>
  /// Client of the update service (UpdateInfo.asmx): asks it for the details of a product's versions.
  /// The calls are SOAP 1.1 messages; a version comes back as a ProductVersion element inside the method's result.
  /// </summary>
  public static class UpdateInfoManager
  {
    public const string ServiceNamespace = "http://tempuri.org/";
    private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

    /// <summary>The latest version of a product at the given release stage (AllStages: at any stage), or null.</summary>
    public static ProductVersion GetLatestVersionDetails(UpdateServerDetails server, string productName, ReleaseStage stage)
    {
      return Call(server, "GetLatestVersionDetails", "productName", productName, "stage", stage.ToString());
    }

    /// <summary>The details of one version of a product, or null when the service does not know it.</summary>
    public static ProductVersion GetProductVersionDetails(UpdateServerDetails server, string productName, SerializableVersion version)
    {
      return Call(server, "GetProductVersionDetails", "productName", productName, "version", version.Value);
    }

    private static ProductVersion Call(UpdateServerDetails server, string method, params string[] parameters)
    {
      StringBuilder body = new StringBuilder();
      using (XmlWriter writer = XmlWriter.Create(body, new XmlWriterSettings { OmitXmlDeclaration = true }))
      {
        writer.WriteStartElement("soap", "Envelope", SoapNamespace);
        writer.WriteStartElement("Body", SoapNamespace);
        writer.WriteStartElement(method, ServiceNamespace);
        writer.WriteElementString("user", ServiceNamespace, Cryptography.SecureStringToString(server.User));
        writer.WriteElementString("password", ServiceNamespace, Cryptography.SecureStringToString(server.Password));
        for (int i = 0; i < parameters.Length; i += 2)
        {
          writer.WriteElementString(parameters[i], ServiceNamespace, parameters[i + 1]);
        }
        writer.WriteEndElement();
        writer.WriteEndElement();
        writer.WriteEndElement();
      }
      byte[] data = Encoding.UTF8.GetBytes(body.ToString());

      HttpWebRequest request = (HttpWebRequest)WebRequest.Create(server.ServiceUrl);
      request.Method = "POST";
      request.ContentType = "text/xml; charset=utf-8";
      request.Headers.Add("SOAPAction", "\"" + ServiceNamespace + method + "\"");
      request.ContentLength = data.Length;
      using (Stream stream = request.GetRequestStream())
      {
        stream.Write(data, 0, data.Length);
      }

      XmlDocument response = new XmlDocument();
      try
      {
        using (WebResponse webResponse = request.GetResponse())
        {
          response.Load(webResponse.GetResponseStream());
        }
      }
      catch (WebException e)
      {
        if (e.Response == null)
        {
          throw;
        }
        using (e.Response)
        {
          try
          {
            response.Load(e.Response.GetResponseStream());
          }
          catch (XmlException)
          {
            throw e;
          }
        }
        XmlNode fault = response.SelectSingleNode("//*[local-name()='Fault']/faultstring");
        throw new WebException(fault != null ? fault.InnerText : e.Message, e);
      }

      XmlNamespaceManager names = new XmlNamespaceManager(response.NameTable);
      names.AddNamespace("s", ServiceNamespace);
      XmlNode version = response.SelectSingleNode("//s:" + method + "Result/ProductVersion", names);
      if (version == null)
      {
        return null;
      }
      return (ProductVersion)new XmlSerializer(typeof(ProductVersion)).Deserialize(new XmlNodeReader(version));
    }
  }
}
