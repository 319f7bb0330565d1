/*
 * Declares three request messages and one subclass, each an APIMessageRequest that carries a
 * single body value: machine data, a search text or machine heuristics. Each class has a
 * parameterless constructor for the message serializer. It also has two filling constructors that
 * pass the API key, or the key with user and machine tokens, to the base and then store the body
 * value. Since every contract is unwrapped, its one body member sits directly in the SOAP body
 * under its MessageBodyMember name. The search request's text reaches ModelSearch.Search through
 * ManufacturerService.SearchModels.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;
using SyteVia.API.Common;
using SyteVia.API.Types;

namespace SyteVia.API.Services.Messages
{
  [MessageContract(IsWrapped = false, WrapperNamespace = Constants.DefaultNamespace)]
  public class MachineDataRequest : APIMessageRequest
  {
    #region Constructors

    /// <summary>
    /// Parameterless so the serializer can create an empty instance and fill MachineData afterwards
    /// through the setter.
    /// </summary>
    public MachineDataRequest() : base() { }

    public MachineDataRequest(string apiKey, MachineData machineData)
      : base(apiKey)
    {
      _MachineData = machineData;
    }

    public MachineDataRequest(string apiKey, string userToken, string machineToken, MachineData machineData)
      : base(apiKey, userToken, machineToken)
    {
      _MachineData = machineData;
    }

    #endregion /Constructors

    #region Private and Protected Members
    /// <summary>
    /// Null unless a filling constructor or the setter supplies a value.
    /// </summary>
    private MachineData _MachineData = null;
    #endregion /Private and Protected Members

    #region Message Body

    /// <summary>
    /// Order 1 makes it the first and only body member, written straight into the SOAP body as
    /// machineData because the contract is unwrapped.
    /// </summary>
    [MessageBodyMember(Name = "machineData", Namespace = Constants.DefaultNamespace, Order = 1)]
    public MachineData MachineData { get { return _MachineData; } set { _MachineData = value; } }

    #endregion /Message Body
  }

  [MessageContract(IsWrapped = false, WrapperNamespace = Constants.DefaultNamespace)]
  public class SearchManProdModRequest : APIMessageRequest
  {
    #region Constructors

    public SearchManProdModRequest() : base() { }

    /// <summary>
    /// The text is stored as given; the tests show ModelSearch.Search returning no models for a
    /// blank or null text.
    /// </summary>
    public SearchManProdModRequest(string apiKey, string searchText)
      : base(apiKey)
    {
      _SearchText = searchText;
    }

    public SearchManProdModRequest(string apiKey, string userToken, string machineToken, string searchText)
      : base(apiKey, userToken, machineToken)
    {
      _SearchText = searchText;
    }

    #endregion /Constructors

    #region Private and Protected Members
    private string _SearchText = null;
    #endregion /Private and Protected Members

    #region Message Body

    [MessageBodyMember(Name = "searchText", Namespace = Constants.DefaultNamespace, Order = 1)]
    public string SearchText { get { return _SearchText; } set { _SearchText = value; } }

    #endregion /Message Body
  }

  /// <summary>
  /// XmlInclude lets the XmlSerializer recognise the motherboard subclass wherever this base
  /// request type is declared.
  /// </summary>
  [MessageContract(IsWrapped = false, WrapperNamespace = Constants.DefaultNamespace)]
  [XmlInclude(typeof(MachineHeuristicsMotherboardRequest))]
  public class MachineHeuristicsRequest : APIMessageRequest
  {
    #region Constructors

    public MachineHeuristicsRequest() : base() { }

    public MachineHeuristicsRequest(string apiKey, MachineHeuristics machineHeuristics)
      : base(apiKey)
    {
      _MachineHeuristics = machineHeuristics;
    }

    public MachineHeuristicsRequest(string apiKey, string userToken, string machineToken, MachineHeuristics machineHeuristics)
      : base(apiKey, userToken, machineToken)
    {
      _MachineHeuristics = machineHeuristics;
    }

    #endregion /Constructors

    #region Private and Protected Members
    private MachineHeuristics _MachineHeuristics = null;
    #endregion /Private and Protected Members

    #region Message Body

    [MessageBodyMember(Name = "machineHeuristics", Namespace = Constants.DefaultNamespace, Order = 1)]
    public MachineHeuristics MachineHeuristics { get { return _MachineHeuristics; } set { _MachineHeuristics = value; } }

    #endregion /Message Body
  }

  /// <summary>
  /// The motherboard form of the same lookup.
  /// </summary>
  [MessageContract(IsWrapped = false, WrapperNamespace = Constants.DefaultNamespace)]
  public class MachineHeuristicsMotherboardRequest : MachineHeuristicsRequest
  {
    #region Constructors

    /// <summary>
    /// The subclass adds no members, so only its type sets it apart from the plain heuristics
    /// request.
    /// </summary>
    public MachineHeuristicsMotherboardRequest() : base() { }

    public MachineHeuristicsMotherboardRequest(string apiKey, MachineHeuristics machineHeuristics)
      : base(apiKey, machineHeuristics)
    { }

    public MachineHeuristicsMotherboardRequest(string apiKey, string userToken, string machineToken, MachineHeuristics machineHeuristics)
      : base(apiKey, userToken, machineToken, machineHeuristics)
    { }

    #endregion /Constructors
  }
}
