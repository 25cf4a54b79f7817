using LiteDB;
using System.Collections.Generic;

namespace TalneZo
{
    /// <summary>
    /// Options for each package after the first; the first package's options are kept on the record
    /// itself.
    /// </summary>
    public class RecordOptionsMulti
    {
        public float Weight { get; set; }
        public float Width { get; set; }
        public float Length { get; set; }
        public float Height { get; set; }
        public float Price { get; set; }
        public float CodPrice { get; set; }
        public float Volume { get; set; }
        public string Content { get; set; }
       //tyto dve listy se tykaji pouze defaultnich hodnot a PPL
        public List<ContentData> ListOfContentData { get; set; }
        public List<AdrUnit> ListOfADRUnits { get; set; }
        //nove pro carriers, kteri umi mu, pokud je null, tak se setuje default mapping
        public Mu Mu { get; set; }
        public FedexAdr FedexAdr { get; set; }  //oddelane od  Mus, vytazeno z ADR Unitu
        public FedexBaterie FedexBaterie { get; set; }  //oddelane od  Mus, vytazeno z ADR Unitu
     
        public TntAdr TntAdr { get; set; } = new TntAdr();
         /// <summary>
         /// Lists, Mu and the FedEx objects are created up front so callers can fill them without
         /// null checks.
         /// </summary>
         public RecordOptionsMulti()
        {
            this.ListOfContentData = new List<ContentData>();
            this.ListOfADRUnits = new List<AdrUnit>();
            this.Mu = new Mu();
            this.FedexAdr = new FedexAdr();
            this.FedexBaterie = new FedexBaterie();
        }
        //vyjimka, kdy tyto parametry pres eshop neda
        public static List<string> ListOfOptionsForMulti = new List<string> { "weight", "width", "length", "height", "cod_price", "volume", "price",
                "content_data", "content_package", "mu_type", "pieces_count", "loading_length_pallets", "adr_content"};
    
    }
}
