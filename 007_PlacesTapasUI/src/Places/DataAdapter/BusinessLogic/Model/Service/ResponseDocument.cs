namespace Places.DataAdapter.BusinessLogic.Model.Service
{
    #region Imports

    using System.Xml.Serialization;

    using Framework.Model;
    using Framework.Model.Dtos;
    using Framework.Model.Service.Request;

    #endregion

    /// <summary>
    /// Contains no members.
    /// </summary>
    internal class ResponseDocument
    {
    }
}
