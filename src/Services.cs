/*
 * Declares the WCF service contracts for the knowledge base's HTTP endpoints, covering sign-in,
 * style book, claims, alerts, FAQ, lab values, physicians, references and spelling. Attributes
 * bind each operation to a verb and URI template, taking arguments from the query string or a
 * wrapped JSON body.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Syndication;
using System.ServiceModel.Web;

using System.Xml.Serialization;

namespace BRIRARA.KB.Services.Contracts {
  [ServiceContract(
    Namespace = "urn:benchmarkkb",
    Name = "AuthenticationService")]
  public interface IAuthentication {
    /// <summary>
    /// With WrappedRequest the body is one object whose members are named after the parameters,
    /// e.g. {"userID":…,"password":…,"integratorID":…,"integratorPasskey":…}; WebInvoke defaults to
    /// POST, so these values travel in the body, not the URL.
    /// </summary>
    [WebInvoke(
      UriTemplate = "/SignIn", 
      BodyStyle = WebMessageBodyStyle.WrappedRequest)]
    [OperationContract]
    AuthenticationResponse SignIn(
      string userID, 
      string password,
      string integratorID,
      string integratorPasskey);
    
    [WebGet(UriTemplate = "/Validate")]
    [OperationContract]
    AuthenticationResponse Validate();

    /// <summary>
    /// Returns nothing, so a GET here yields an empty response body and callers can only read the
    /// status code.
    /// </summary>
    [WebGet(UriTemplate = "/Status")]
    [OperationContract]
    void Status();

    [WebGet(UriTemplate = "/SignOut")]
    [OperationContract]
    void SignOut();
  }
  
  [ServiceContract(
    Namespace = "urn:benchmarkkb",
    Name = "BookOfStyleService")]
  public interface IBookOfStyle {

    /// <summary>
    /// Returning Stream makes WCF write it as the raw response body, bypassing the serializer; with
    /// no parameters this is a bare POST.
    /// </summary>
    [OperationContract]
    [WebInvoke(UriTemplate = "/TableOfContents")]
    System.IO.Stream TableOfContents();

    /// <summary>
    /// UriTemplate variables bind to parameters by name, so renaming entryId on one side alone
    /// breaks the binding.
    /// </summary>
    [WebGet(UriTemplate = "/Lookup?entryId={entryId}")]
    [OperationContract]
    System.IO.Stream Lookup(string entryId);

    [WebInvoke(
      UriTemplate = "/Search",
      BodyStyle = WebMessageBodyStyle.WrappedRequest)]
    [OperationContract]
    SearchResult[] Search(string searchTerm);
  }

  [ServiceContract(
    Namespace = "urn:benchmarkkb",
    Name = "ClaimsService")]
  public interface IClaimService {
    /// <summary>
    /// Carries no WebGet or WebInvoke, so no URI template is set for it here.
    /// </summary>
    [OperationContract]
    string[] RetrieveClaims(string userID);
  }

  [ServiceContract(
    Namespace = "urn:benchmarkkb",
    Name = "GrammarService")]
  public interface IGrammar {
    [OperationContract]
    [WebInvoke(
      UriTemplate = "/QAlert",
      BodyStyle = WebMessageBodyStyle.WrappedRequest)]
    CollectionResponse<QAlertEntries> QAlert(int limit, int start);
  }

  [ServiceContract(
    Namespace = "urn:benchmarkkb",
    Name = "KBFaqService")]
  public interface IKBFaq {
    /// <summary>
    /// All six arguments come from one body object keyed by these exact names, so renaming a
    /// parameter changes what clients must send.
    /// </summary>
    [OperationContract]
    [WebInvoke(
      UriTemplate = "/Lookup",
      BodyStyle = WebMessageBodyStyle.WrappedRequest)]
    CollectionResponse<KBFaqEntries> Lookup(
      int limit,
      int start,
      string category,
      string question,
      string answer,
      string relatedSearch);

    [OperationContract]
    [WebGet(UriTemplate = "/Categories")]
    string[] Categories();
  }

  [ServiceContract(
    Namespace = "urn:benchmarkkb",
    Name = "NormalLabValueService")]
  public interface INormalLabValue {
    [OperationContract]
    [WebInvoke(
      UriTemplate = "/Lookup",
      BodyStyle = WebMessageBodyStyle.WrappedRequest)]
    CollectionResponse<NormalLabValueEntries> Lookup(
      int limit,
      int start,
      string category,
      string subCategory,
      string searchText);

    [OperationContract]
    [WebGet(
      UriTemplate = "/Categories")]
    string[] Categories();

    [OperationContract]
    [WebGet(
      UriTemplate = "/SubCategories?category={category}")]
    string[] SubCategories(string category);
  }

  [ServiceContract(
    Namespace = "urn:benchmarkkb",
    Name = "PhysicianService")]
  public interface IPhysician {
    [OperationContract]
    [WebGet(UriTemplate = "/Suggest/FirstName?searchText={searchText}")]
    string[] SuggestFirstName(string searchText);

    [OperationContract]
    [WebGet(UriTemplate = "/Suggest/LastName?searchText={searchText}")]
    string[] SuggestLastName(string searchText);

    [OperationContract]
    [WebInvoke(
      UriTemplate = "/Lookup",
      BodyStyle = WebMessageBodyStyle.WrappedRequest)]
    CollectionResponse<PhysicianEntries> Lookup(
      int limit,
      int start,
      string sort,
      string dir,
      string firstName,
      string lastName,
      string specialty,
      string states,
      string city,
      string zip);

    [OperationContract]
    [WebGet(UriTemplate = "/Specialties")]
    Specialties Specialties();
  }

  [ServiceContract(
    Namespace = "urn:benchmarkkb",
    Name = "ReferenceService")]
  public interface IReference {
    /// <summary>
    /// publications is read as a JSON array of numbers in the wrapped body, e.g. [1,2].
    /// </summary>
    [OperationContract]
    [WebInvoke(
      UriTemplate = "/Suggest",
      BodyStyle = WebMessageBodyStyle.WrappedRequest)]
    CollectionResponse<Suggestions> Suggest(
      int limit,
      int start,
      string searchText,
      int[] publications,
      bool enablePhonicEnhancedSearch);

    [WebGet(UriTemplate = "/Lookup?searchTerm={searchTerm}")]
    [OperationContract]
    string Lookup(string searchTerm);

    /// <summary>
    /// licensedOnly is converted from the query text, so only values a bool parses, such as true or
    /// false, bind.
    /// </summary>
    [WebGet(UriTemplate = "/Publications?licensedOnly={licensedOnly}")]
    [OperationContract]
    Publications Publications(bool licensedOnly);

    /// <summary>
    /// Returning an RSS 2.0 feed formatter makes the reply an RSS document rather than JSON;
    /// sampleSize and numberOfWords are converted from query text to int.
    /// </summary>
    [WebGet(UriTemplate = "/LatestWords?publication={publication}&sampleSize={sampleSize}&numberOfWords={numberOfWords}")]
    [OperationContract]
    Rss20FeedFormatter LatestWords(string publication, int sampleSize, int numberOfWords);

  }

  [ServiceContract(
    Namespace = "urn:benchmarkkb",
    Name = "SpellingService")]
  public interface ISpelling {
    /// <summary>
    /// text travels in the wrapped body, so long input isn't limited by URL length.
    /// </summary>
    [OperationContract]
    [WebInvoke(
      UriTemplate = "/Check",
      BodyStyle = WebMessageBodyStyle.WrappedRequest)]
    Corrections Check(string text);
  }
}
