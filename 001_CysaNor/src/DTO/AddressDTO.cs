/*
 * Holds one postal address, pairing each optional lookup id (neighborhood, city, state) with its
 * display name, plus street number, complement text and flags marking a part as absent. The class
 * has only auto-properties, so the constructor alone sets its starting state.
 */
using System;

namespace CysaNor.DTO {

    [Serializable]
    public class AddressDTO {        

        /// <summary>
        /// Text starts as empty strings rather than null, and the nullable ids start as null.
        /// IdCountry is a non-nullable int, so it starts at -1 instead. IsManualDataSearch starts
        /// true, while CodeAddressClient (null) and WasQueried (false) keep their defaults because
        /// they are not set here.
        /// </summary>
        public AddressDTO() {
            this.CodeZip = "";
            this.NmAddress = "";
            this.IdNeighborhood = null;
            this.NmNeighborhood = "";
            this.IdCity = null;
            this.NmCity = "";
            this.IdCountryState = null;
            this.NmCountryState = "";
            this.IdCountry = -1;
            this.NmCountry = "";
            this.DeAddressComplement = "";
            this.DeAddressSubComplement = "";
            this.NuAddressNumber = "";
            this.IsAddressWithoutNumber = false;
            this.IsAddressWithoutComplement = false;
            this.IsManualDataSearch = true;
        }

        public string CodeZip { get; set; }
        public string NmAddress { get; set; }
        public int? IdNeighborhood { get; set; }
        public string NmNeighborhood { get; set; }
        public int? IdCity { get; set; }
        public string NmCity { get; set; }
        public int? IdCountryState { get; set; }
        public string NmCountryState { get; set; }
        public int IdCountry { get; set; }
        public string NmCountry { get; set; }
        public string DeAddressComplement { get; set; }
        public string DeAddressSubComplement { get; set; }
        public string NuAddressNumber { get; set; }
        public bool IsAddressWithoutNumber { get; set; }
        public bool IsAddressWithoutComplement { get; set; }
        public bool IsManualDataSearch { get; set; }
        public string CodeAddressClient { get; set; }
        public bool WasQueried { get; set; }

    }
}
