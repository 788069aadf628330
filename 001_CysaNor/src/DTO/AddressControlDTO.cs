/*
 * WCF data contract carrying maximum lengths for the parts of an address, plus a flag for showing
 * a search option. The three constructors chain, and each shorter one passes 0 for what it doesn't
 * take: the four-argument form leaves city and sub-complement at 0, and the five-argument form
 * leaves sub-complement at 0.
 */
using System.Runtime.Serialization;

namespace CysaNor.DTO
{

    /// <summary>
    /// DataContractSerializer does not run constructors when deserializing, so members missing from
    /// a message keep their default values.
    /// </summary>
    [DataContract]
    public class AddressControlDTO
    {
        public AddressControlDTO(int pNmAddressMaxLength, int pNuAddressMaxLength, int pDeComplementMaxLength,
            int pNmNeigborhoodMaxLength)
            : this(pNmAddressMaxLength, pNuAddressMaxLength, pDeComplementMaxLength, pNmNeigborhoodMaxLength, 0)
        {

        }

        public AddressControlDTO(int pNmAddressMaxLength, int pNuAddressMaxLength, int pDeComplementMaxLength,
            int pNmNeigborhoodMaxLength, int pNmCityMaxLength)
            : this(pNmAddressMaxLength, pNuAddressMaxLength, pDeComplementMaxLength, pNmNeigborhoodMaxLength, pNmCityMaxLength, 0)
        {

        }

        /// <summary>
        /// No constructor sets MustShowSearch, so it stays false until it is assigned.
        /// </summary>
        public AddressControlDTO(int pNmAddressMaxLength, int pNuAddressMaxLength, int pDeComplementMaxLength,
            int pNmNeigborhoodMaxLength, int pNmCityMaxLength, int pDeSubComplementMaxLength) 
        {
            NmAddressMaxLength = pNmAddressMaxLength;
            NuAddressMaxLength = pNuAddressMaxLength;
            DeComplementMaxLength = pDeComplementMaxLength;
            DeSubComplementMaxLength = pDeSubComplementMaxLength;
            NmNeigborhoodMaxLength = pNmNeigborhoodMaxLength;
            NmCityMaxLength = pNmCityMaxLength;
        }

        [DataMember]
        public int NmAddressMaxLength { get; set; }

        [DataMember]
        public int NuAddressMaxLength { get; set; }

        [DataMember]
        public int DeComplementMaxLength { get; set; }

        [DataMember]
        public int DeSubComplementMaxLength { get; set; }

        [DataMember]
        public int NmNeigborhoodMaxLength { get; set; }

        [DataMember]
        public int NmCityMaxLength { get; set; }

        [DataMember]
        public bool MustShowSearch { get; set; }
    }
}
