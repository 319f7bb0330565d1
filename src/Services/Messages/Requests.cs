/*
 * Defines the request and response message contracts exchanged with the service, plus the header
 * that carries the user token, machine token, culture and write-exception flag. Every request type
 * derives from APIMessageRequest, which puts the API key first in the body. Its pass-through
 * properties create the header on first write and return fixed defaults while it is absent. The
 * header turns its culture string into CultureInfo objects lazily and caches them until the
 * culture is reassigned. Derived requests add body members ordered after the API key, and the two
 * response types each carry a single payload.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;
using SyteVia.API.Common;
using SyteVia.API.Types;

namespace SyteVia.API.Services.Messages
{
  #region API Message Request Base Class
  /// <summary>
  /// Because IsWrapped is false, the body members appear directly in the message body. The
  /// XmlInclude list lets XmlSerializer accept these derived request types when an instance is
  /// handled through this base type.
  /// </summary>
  [MessageContract(IsWrapped = false, WrapperNamespace = Constants.DefaultNamespace)]
  [XmlInclude(typeof(IdentifierRequest))]
  [XmlInclude(typeof(MachineDataRequest))]
  [XmlInclude(typeof(MachineHeuristicsRequest))]
  [XmlInclude(typeof(SearchManProdModRequest))]
  public class APIMessageRequest : APIMessageBase
  {
    /// <summary>
    /// Fallback culture used when there is no header or no culture value, both by Culture and by
    /// RootCulture.
    /// </summary>
    public const string DefaultCulture = "en";

    #region Constructors

    public APIMessageRequest() { }

    /// <summary>
    /// Sets only the key and creates no header, so HasRequestHeader stays false until one of the
    /// header-backed setters runs.
    /// </summary>
    public APIMessageRequest(string apiKey)
      : this()
    {
      _APIKey = apiKey;
    }

    /// <summary>
    /// The header gets both tokens but no culture, so Culture and CultureInfo still resolve through
    /// the DefaultCulture fallback.
    /// </summary>
    public APIMessageRequest(string apiKey, string userToken, string machineToken)
      : this(apiKey)
    {
      RequestHeader = new APIMessageRequestHeader(userToken, machineToken);
    }

    #endregion /Constructors

    #region Private and Protected Members
    private APIMessageRequestHeader _RequestHeader = null;
    private string _APIKey = null;

    // Cache values so we don't continually create new objects
    private System.Globalization.CultureInfo _cultureInfo;
    /// <summary>
    /// These fallbacks are consulted only when the header supplies no CultureInfo. They are not
    /// reset by the Culture setter, which is consistent because that setter creates a header and
    /// the getters read the header first.
    /// </summary>
    private System.Globalization.CultureInfo _rootCultureInfo;
    #endregion /Private and Protected Members

    #region Message Content

    /// <summary>
    /// MustUnderstand is false, so a receiver that does not process this header does not have to
    /// reject the message.
    /// </summary>
    [MessageHeader(MustUnderstand = false, Name = "requestHeader", Namespace = Constants.DefaultNamespace)]
    public APIMessageRequestHeader RequestHeader { get { return _RequestHeader; } set { _RequestHeader = value; } }

    public bool HasRequestHeader { get { return _RequestHeader != null; } }

    /// <summary>
    /// Order 0 places the API key ahead of every derived body member, all of which use Order 1 or
    /// higher.
    /// </summary>
    [MessageBodyMember(Name = "apiKey", Namespace = Constants.DefaultNamespace, Order = 0)]
    public string APIKey { get { return _APIKey; } set { _APIKey = value; } }

    [XmlIgnore]
    public string UserToken
    {
      // Returns an empty string only when there is no header; with a header it returns the stored
      // value as is, which may be null.
      get
      {
        if (this.HasRequestHeader)
          return RequestHeader.UserToken;
        else
          return string.Empty;
      }
      // Creates a header on first write so a token can be set on a key-only request. The other
      // token and the culture stay null in that new header. MachineToken, Culture and
      // SuppressWriteExceptions follow the same pattern.
      set
      {
        if (!this.HasRequestHeader)
          RequestHeader = new APIMessageRequestHeader();

        RequestHeader.UserToken = value;
      }
    }
    public bool HasUserToken
    {
      get
      {
        // Defers to the header's length and empty-GUID check. Without a header there is no token
        // to validate.
        if (this.HasRequestHeader)
          return RequestHeader.HasUserToken;
        else
          return false;
      }
    }

    [XmlIgnore]
    public string MachineToken
    {
      get
      {
        if (this.HasRequestHeader)
          return RequestHeader.MachineToken;
        else
          return string.Empty;
      }
      set
      {
        if (!this.HasRequestHeader)
          RequestHeader = new APIMessageRequestHeader();

        RequestHeader.MachineToken = value;
      }
    }
    public bool HasMachineToken
    {
      get
      {
        // Without a header this is false. With one, any non-empty string counts.
        if (this.HasRequestHeader)
          return RequestHeader.HasMachineToken;
        else
          return false;
      }
    }

    [XmlIgnore]
    public string Culture
    {
      get
      {
        if (!this.HasRequestHeader)
          return DefaultCulture;

        // A header that exists but has no culture still passes DefaultCulture as the fallback,
        // matching the no-header branch.
        return SafeValue.String(this.RequestHeader.Culture, DefaultCulture);
      }
      set
      {
        if (!this.HasRequestHeader)
          RequestHeader = new APIMessageRequestHeader();

        RequestHeader.Culture = value;
      }
    }

    [XmlIgnore]
    public System.Globalization.CultureInfo CultureInfo
    {
      // Precedence runs header CultureInfo first, then the cached fallback. For example, with no
      // header Culture is "en", so a CultureInfo for "en" is built once and reused on later reads.
      get
      {
        System.Globalization.CultureInfo result = null;
        if (this.HasRequestHeader)
          result = RequestHeader.CultureInfo;

        if (result == null)
        {
          if (_cultureInfo == null)
            _cultureInfo = new System.Globalization.CultureInfo(this.Culture);
          result = _cultureInfo;
        }

        return result;
      }
    }
    
    [XmlIgnore]
    public string RootCulture
    {
      get
      {
        // Reports the name of the header's top-level neutral culture. For a header culture of
        // "en-US", the root is "en" and "en" is returned.
        if (this.HasRequestHeader && RequestHeader.RootCultureInfo != null)
          return RequestHeader.RootCultureInfo.Name;

        return DefaultCulture;
      }
    }

    [XmlIgnore]
    public System.Globalization.CultureInfo RootCultureInfo
    {
      get
      {
        System.Globalization.CultureInfo result = null;
        if (this.HasRequestHeader)
          result = RequestHeader.RootCultureInfo;

        if (result == null)
        {
          // Built from RootCulture, which resolves to DefaultCulture whenever the header offers no
          // root culture.
          if (_rootCultureInfo == null)
            _rootCultureInfo = new System.Globalization.CultureInfo(RootCulture);
          result = _rootCultureInfo;
        }

        return result;
      }
    }

    public bool HasDefaultCulture
    {
      get
      {
        if (this.HasRequestHeader)
          return RequestHeader.HasDefaultCulture;

        // A request without a header is treated as using the default culture.
        return true;
      }
    }

    [XmlIgnore]
    public bool SuppressWriteExceptions
    {
      get
      {
        // Without a header, write exceptions are not suppressed.
        if (!this.HasRequestHeader)
          return false;

        return RequestHeader.SuppressWriteExceptions;
      }
      set
      {
        if (!this.HasRequestHeader)
          RequestHeader = new APIMessageRequestHeader();

        RequestHeader.SuppressWriteExceptions = value;
      }
    }

    #endregion Message Content
  }
  #endregion /API Message Request Base Class

  [MessageContract(IsWrapped = false, WrapperNamespace = Constants.DefaultNamespace)]
  public class AlternateDriverUpdatesRequest : APIMessageRequest
  {
    #region Constructors

    public AlternateDriverUpdatesRequest() {  }

    /// <summary>
    /// Uses the key-only base constructor, so no header is created and only the key and the updates
    /// payload are set.
    /// </summary>
    public AlternateDriverUpdatesRequest(string apiKey, AlternateDriverUpdates adu)
      :base(apiKey)
    {
      _AlternateDriverUpdates = adu;
    }

    public AlternateDriverUpdatesRequest(string apiKey, string userToken, string machineToken, AlternateDriverUpdates adu)
      :base(apiKey, userToken, machineToken)
    {
      _AlternateDriverUpdates = adu;
    }

    #endregion /Constructors

    #region Private and Protected Members
    private AlternateDriverUpdates _AlternateDriverUpdates = null;
    #endregion /Private and Protected Members

    #region Message Body

    /// <summary>
    /// Order 1 places the payload after the apiKey body member.
    /// </summary>
    [MessageBodyMember(Name = "alternateDriverUpdates", Namespace = Constants.DefaultNamespace, Order = 1)]
    public AlternateDriverUpdates AlternateDriverUpdates { get { return _AlternateDriverUpdates; } set { _AlternateDriverUpdates = value; } }

    #endregion /Message Body
  }

  #region API Message Request Header
  /// <summary>
  /// Serializable and the XmlType/XmlRoot attributes put the header's type and elements in the same
  /// namespace as the request bodies.
  /// </summary>
  [Serializable]
  [XmlType(Namespace = Constants.DefaultNamespace)]
  [XmlRoot(Namespace = Constants.DefaultNamespace)]
  public class APIMessageRequestHeader
  {
    /// <summary>
    /// Same value as the request's DefaultCulture. Used here when Culture is empty and as the
    /// prefix test in HasDefaultCulture.
    /// </summary>
    public const string DefaultCulture = "en";

    #region Constructors

    public APIMessageRequestHeader() { }

    public APIMessageRequestHeader(string userToken, string machineToken)
      : this()
    {
      _UserToken = userToken;
      _MachineToken = machineToken;
    }

    public APIMessageRequestHeader(string userToken, string machineToken, string culture)
      : this(userToken, machineToken)
    {
      _Culture = culture;
    }

    #endregion /Constructors

    #region Private and Protected Members
    private string _UserToken = null;
    private string _MachineToken = null;
    private string _Culture = null;
        
    // Cache values so we don't continually create new objects
    private System.Globalization.CultureInfo _CultureInfo;
    private System.Globalization.CultureInfo _RootCultureInfo;

    /// <summary>
    /// Defaults to false, so a header created only to carry tokens does not suppress write
    /// exceptions.
    /// </summary>
    private bool _SuppressWriteExceptions = false;

    #endregion /Private and Protected Members

    #region Message Content

    [XmlElement("userToken", Namespace = Constants.DefaultNamespace, Order = 1)]
    public string UserToken { get { return _UserToken; } set { _UserToken = value; } }
    public bool HasUserToken
    {
      get
      {
        // Accepts any 36-character string that is not the all-zero GUID text, the length of a
        // hyphenated GUID. "abc" fails the length test and "00000000-0000-0000-0000-000000000000"
        // fails the empty test, but the characters themselves are not checked as hexadecimal.
        return !(UserToken == null || 
                 UserToken == Guid.Empty.ToString() || 
                 UserToken.Length != Guid.Empty.ToString().Length);
      }
    }

    [XmlElement("machineToken", Namespace = Constants.DefaultNamespace, Order = 2)]
    public string MachineToken { get { return _MachineToken; } set { _MachineToken = value; } }
    public bool HasMachineToken
    {
      get
      {
        // Only null and "" are rejected, so a whitespace-only token still counts as present.
        return !(MachineToken == null || MachineToken == string.Empty);
      }
    }

    [XmlElement("culture", Namespace = Constants.DefaultNamespace, Order = 3)]
    public string Culture
    {
      get
      {
        return _Culture;
      }
      set
      {
        // Clearing both caches forces CultureInfo and RootCultureInfo to be rebuilt from the new
        // string on their next read.
        _Culture = value;
        _CultureInfo = null;
        _RootCultureInfo = null;
      }
    }

    public System.Globalization.CultureInfo CultureInfo
    {
      get
      {
        // GetCultureInfo returns a cached read-only instance and throws CultureNotFoundException
        // for an unrecognised name, so a bad culture string fails here on first read rather than
        // in the setter.
        if (_CultureInfo == null)
          _CultureInfo = System.Globalization.CultureInfo.GetCultureInfo(SafeValue.String(Culture, DefaultCulture));

        return _CultureInfo;
      }
    }

    public System.Globalization.CultureInfo RootCultureInfo
    {
      get
      {
        if (_RootCultureInfo == null)
        {
          _RootCultureInfo = CultureInfo;
          // Climbs parent links until the next parent is the invariant culture, whose Name is
          // empty. For "fr-CA" the loop stops at "fr", and a neutral culture such as "de" is its
          // own root.
          while (_RootCultureInfo.Parent != null && !string.IsNullOrEmpty(_RootCultureInfo.Parent.Name))
            _RootCultureInfo = _RootCultureInfo.Parent;
        }

        return _RootCultureInfo;
      }
    }

    public bool HasDefaultCulture
    {
      get
      {
        // Prefix test that ignores case, so "en-GB" and "EN" match and "fr" does not. A null or
        // empty culture counts as default.
        if (!string.IsNullOrEmpty(Culture))
          return Culture.StartsWith(DefaultCulture, StringComparison.InvariantCultureIgnoreCase);
        return true;
      }
    }

    [XmlElement("suppressWriteExceptions", Namespace = Constants.DefaultNamespace, Order = 4)]
    public bool SuppressWriteExceptions { get { return _SuppressWriteExceptions; } set { _SuppressWriteExceptions = value; } }

    #endregion /Message Content
  }
  #endregion /API Message Request Header


  #region API Message Response Header
  [Serializable]
  [XmlType(Namespace = Constants.DefaultNamespace)]
  [XmlRoot(Namespace = Constants.DefaultNamespace)]
  public class APIMessageResponseHeader
  {
    #region Constructors

    public APIMessageResponseHeader() { }

    public APIMessageResponseHeader(string state)
      : this()
    {
      _State = state;
    }
    #endregion /Constructors

    #region Private and Protected Members
    private string _State = null;
    #endregion /Private and Protected Members

    #region Message Content

    /// <summary>
    /// Unlike the request header's elements, this element names no namespace of its own.
    /// </summary>
    [XmlElement("state", Order = 1)]
    public string State { get { return _State; } set { _State = value; } }

    #endregion /Message Content
  }
  #endregion /API Message Response Header

  #region APIMessageRequest Derivatives
  /// <summary>
  /// The XmlInclude entries register subclasses that reuse the single Id body member.
  /// </summary>
  [MessageContract(IsWrapped = false, WrapperNamespace = Constants.DefaultNamespace)]
  [XmlInclude(typeof(FileDownloadRequest))]
  [XmlInclude(typeof(WhiteLabelMetaDataRequest))]
  public class IdentifierRequest : APIMessageRequest
  {
    #region Constructors

    public IdentifierRequest() : base() { }

    public IdentifierRequest(string apiKey, string id)
      : base(apiKey)
    {
      _Id = id;
    }

    public IdentifierRequest(string apiKey, string userToken, string machineToken, string id)
      : base(apiKey, userToken, machineToken)
    {
      _Id = id;
    }

    #endregion /Constructors

    #region Private and Protected Members
    private string _Id = null;
    #endregion /Private and Protected Members

    #region Message Body

    /// <summary>
    /// Order 1 follows the base apiKey member.
    /// </summary>
    [MessageBodyMember(Name = "id", Namespace = Constants.DefaultNamespace, Order = 1)]
    public string Id { get { return _Id; } set { _Id = value; } }

    #endregion /Message Body
  }

  [MessageContract(IsWrapped = false, WrapperNamespace = Constants.DefaultNamespace)]
  public class IdentifierResponse : APIMessageResponse
  {
    #region Constructors

    public IdentifierResponse() : base() { }

    public IdentifierResponse(string requestedId)
      : base(requestedId)
    { }

    public IdentifierResponse(string requestedId, string response)
      :this(requestedId)
    {
      _Response = response;
    }
    #endregion /Constructors

    #region Private and Protected Members
    private string _Response;
    #endregion /Private and Protected Members

    #region Message Body
    /// <summary>
    /// Has no body member of its own. It reads and writes the inherited State member, so the
    /// requested id travels wherever the base response carries State.
    /// </summary>
    public string RequestedId
    {
      get
      {
        return State;
      }
      set
      {
        State = value;
      }
    }

    [MessageBodyMember(Name = "response", Namespace = Constants.DefaultNamespace, Order = 1)]
    public string Response { get { return _Response; } set { _Response = value; } }

    #endregion /Message Body
  }

  [MessageContract(IsWrapped = false, WrapperNamespace = Constants.DefaultNamespace)]
  public class APITokenRequest : APIMessageRequest
  {
    #region Constructors

    /// <summary>
    /// Leaves UsageCount at 0 and Expires null until the setters are used. The other constructors
    /// default the count to 1 instead.
    /// </summary>
    public APITokenRequest() : base() { }

    /// <summary>
    /// The shorter overloads chain to the full constructors, supplying a usage count of 1 and no
    /// expiry when these are omitted.
    /// </summary>
    public APITokenRequest(string apiKey) : this(apiKey, 1, null) { }
    public APITokenRequest(string apiKey, int usageCount) : this(apiKey, usageCount, null) { }
    public APITokenRequest(string apiKey, TimeSpan? expires) : this(apiKey, 1, expires) { }

    public APITokenRequest(string apiKey, int usageCount, TimeSpan? expires) : base(apiKey) 
    {
      this._UsageCount = usageCount;
      this._Expires = expires;
    }

    public APITokenRequest(string apiKey, string userToken, string machineToken) : this(apiKey, userToken, machineToken, 1, null) { }
    public APITokenRequest(string apiKey, string userToken, string machineToken, int usageCount) : this(apiKey, userToken, machineToken, usageCount, null) { }
    public APITokenRequest(string apiKey, string userToken, string machineToken, TimeSpan? expires) : this(apiKey, userToken, machineToken, 1, expires) { }

    public APITokenRequest(string apiKey, string userToken, string machineToken, int usageCount, TimeSpan? expires) : base(apiKey, userToken, machineToken) 
    {
      this._UsageCount = usageCount;
      this._Expires = expires;
    }
    #endregion /Constructors

    #region Private and Protected Members
    private int _UsageCount;
    private TimeSpan? _Expires;
    #endregion /Private and Protected Members

    #region Message Body

    [MessageBodyMember(Name = "usageCount", Namespace = Constants.DefaultNamespace, Order = 1)]
    public int UsageCount { get { return _UsageCount; } set { _UsageCount = value; } }

    /// <summary>
    /// A null value sends no expiry, which is what the overloads produce when no TimeSpan is given.
    /// </summary>
    [MessageBodyMember(Name = "expires", Namespace = Constants.DefaultNamespace, Order = 2)]
    public TimeSpan? Expires { get { return _Expires; } set { _Expires = value; } }

    #endregion /Message Body
  }
  #endregion /APIMessageRequest Derivatives

  [MessageContract(IsWrapped = false, WrapperNamespace = Constants.DefaultNamespace)]
  public class DeviceRequest : APIMessageRequest
  {
    #region Constructors

    public DeviceRequest() : base() { }

    public DeviceRequest(string apiKey, Device device)
      : base(apiKey)
    {
      _Device = device;
    }

    /// <summary>
    /// Passes both tokens to the base constructor, which builds the header before the device is
    /// stored.
    /// </summary>
    public DeviceRequest(string apiKey, string userToken, string machineToken, Device device)
      : base(apiKey, userToken, machineToken)
    {
      _Device = device;
    }

    #endregion /Constructors

    #region Private and Protected Members
    private Device _Device;
    #endregion /Private and Protected Members

    #region Message Body
    [MessageBodyMember(Name = "device", Namespace = Constants.DefaultNamespace, Order = 1)]
    public Device Device { get { return _Device; } set { _Device = value; } }
    #endregion /Message Body
  }

  [MessageContract(IsWrapped = false, WrapperNamespace = Constants.DefaultNamespace)]
  public class DeviceResponse : APIMessageResponse
  {
    #region Constructors

    public DeviceResponse() : base() { }

    /// <summary>
    /// Implicitly runs the parameterless base constructor, so only the device payload is set here.
    /// </summary>
    public DeviceResponse(Device device)
    {
      _Device = device;
    }
    #endregion /Constructors

    #region Private and Protected Members
    private Device _Device;
    #endregion /Private and Protected Members

    #region Message Body
    [MessageBodyMember(Name = "device", Namespace = Constants.DefaultNamespace, Order = 1)]
    public Device Device { get { return _Device; } set { _Device = value; } }
    #endregion /Message Body
  }

}
