using System;
using System.Security;

namespace Dranefen.Update
{
  /// <summary>
  /// Where the update service is and how to sign in to it.
  /// </summary>
  public sealed class UpdateServerDetails
  {
    private readonly string baseUrl;
    private readonly SecureString user;
    private readonly SecureString password;
    private readonly string servicePath;

    public UpdateServerDetails(string baseUrl, SecureString user, SecureString password, string servicePath)
    {
      this.baseUrl = baseUrl;
      this.user = user;
      this.password = password;
      this.servicePath = servicePath;
    }

    public string BaseUrl
    {
      get { return this.baseUrl; }
    }

    public SecureString User
    {
      get { return this.user; }
    }

    public SecureString Password
    {
      get { return this.password; }
    }

    public string ServicePath
    {
      get { return this.servicePath; }
    }

    /// <summary>The address of the update service (base address + service path).</summary>
    public Uri ServiceUrl
    {
      get { return new Uri(new Uri(this.baseUrl), this.servicePath); }
    }

    /// <summary>The address of a file of a version's manifest (its DownloadPath under the base address).</summary>
    public Uri GetDownloadUrl(string downloadPath)
    {
      return new Uri(new Uri(this.baseUrl), downloadPath);
    }
  }
}
