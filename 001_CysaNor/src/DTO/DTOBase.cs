/*
 * Empty serializable base that gives derived objects the IObjectValidate interface.
 */
using System;


using System.Runtime.Serialization;
using CysaNor.Validate;

namespace CysaNor.DTO
{
    [DataContract]
    [Serializable]
    public class DTOBase : IObjectValidate
    {
    }
}
