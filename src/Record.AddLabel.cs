/*
 * Builds one shipment for the current record and either creates its label(s) or, with CheckCosts,
 * only shows the price the shipping service quotes. Three gates run first: the IsSvezeno()
 * refusal, the optional expedition check and the optional weight requirement. Pickup-style shipper
 * codes then get packages made locally. Every other code gets a BalikOptions dictionary filled by
 * shared rules, then by one block per carrier, then by the B2A, package-split, MU, ADR and tax-id
 * steps. The code then calls Service, Customer, the cash or currency call and finally AddAsync or
 * AddB2AAsync, in that order, on the shared Program.frm1.BBotObj. The returned packages are stored
 * on the record, optionally saved to the database and written into the record's grid row; any
 * exception becomes the returned error text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace TalneZo
{
    public partial class Record
    {
        /// <summary>
        /// Creates the label(s) for this record, or only quotes the price when CheckCosts is set.
        /// Returns an empty string on success and the error text otherwise. Every exception inside
        /// is caught and turned into that text, so callers must check the return value rather than
        /// catch.
        /// </summary>
        public async System.Threading.Tasks.Task<string> AddLabel(int RowIndex, bool showErrorMsgIfPackageExists, bool IsB2ALabel, bool SaveImmediately, bool CheckCosts = false)
        {
            // Stays empty unless the catch block fills it. Gates that refuse quietly, or only show
            // a message box, also return "".
            string error = "";
            // The explicit throws below serve as early exits that carry a message, and the awaited
            // service calls can throw too; all of them end in the catch at the bottom. Nothing
            // after a throw runs, so a failed save leaves the in-memory changes already made to
            // ListOfPackages, DateCreated and UserCreated on the object.
            try
            {
                // retVal is only an out target for IsExpeditionOk. When the expedition checkbox is
                // off, the && short-circuits before IsExpeditionOk runs and retVal stays "", which
                // the expedition else branch would treat as "no message".
                string retVal = "";
                // CheckCosts skips the IsSvezeno() refusal, so a price can still be quoted for a
                // record that would otherwise be refused here.
                if (!IsSvezeno() || CheckCosts)
                {
                    // The expedition check runs only when its checkbox is ticked. IsExpeditionOk
                    // fills retVal, which the matching else branch uses for its message.
                    if ((Program.frm1.ChkExpeditionRequireExpeditionCheckBeforePrintLabel.Checked && IsExpeditionOk(out retVal)) || !Program.frm1.ChkExpeditionRequireExpeditionCheckBeforePrintLabel.Checked)
                    {
                        // Weight is required only when the checkbox is ticked and the carrier's
                        // option list contains "weight". Carriers without a weight option always
                        // pass this gate.
                        if ((Program.frm1.ChkScaleRequireWeightBeforePrintLabel.Checked && Options.Weight > 0 && Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("weight")) || !Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("weight") || !Program.frm1.ChkScaleRequireWeightBeforePrintLabel.Checked)
                        {
                            // These shipper codes never call the shipping service. Packages are
                            // made up locally, so nothing is sent and no price can be quoted on
                            // this path.
                            if (ShipperCode.Equals("osobni_odber") || ShipperCode.Equals("rozvoz") || Functions.IsVydejniPobockaForDravoLix(ShipperCode, Program.frm1.TxtBbApiName.Text) || Functions.IsVydejniPobockaForRaldeRenCz(ShipperCode, Program.frm1.TxtBbApiName.Text))
                            {
                                // A price check on a locally handled shipper code ends here with
                                // "", before any package is built or anything saved, so the caller
                                // cannot tell it apart from a successful quote by the return value
                                // alone.
                                if (CheckCosts) return error;
                                // Read once; only its Millisecond part, 0 to 999, is used below.
                                DateTime dateTimeRandom = DateTime.Now;
                                // Seeding by the current millisecond means two records handled in
                                // the same millisecond get the same ids. Random.Next's upper bound
                                // is exclusive, so ids fall in 1111..9998.
                                Random random = new Random(dateTimeRandom.Millisecond);
                                // Replaces any packages the record already held.
                                ListOfPackages = new List<Package>();

                                // Only for this API name is one local package made per
                                // PackagesCount. All other names get exactly one package whatever
                                // PackagesCount is. With PackagesCount 0 this loop adds none, so
                                // HasPackages() below may be false.
                                if (Functions.IsDaldeza(Program.frm1.TxtBbApiName.Text))
                                {
                                    // One generator serves all packages, so each Next call moves
                                    // it on and the packages in one run get different draws, e.g.
                                    // PackagesCount 3 adds three Package objects with their own
                                    // carrier_id and package_id. A negative PackagesCount adds
                                    // none, the same as 0.
                                    for (int i = 0; i < PackagesCount; i++)
                                    {
                                        // carrier_id is the upper-cased shipper code, an
                                        // underscore and a four-digit draw, e.g. shipper code
                                        // "rozvoz" gives "ROZVOZ_" followed by a number from 1111
                                        // to 9998. package_id is a separate draw, so it need not
                                        // equal the number inside carrier_id. Both link fields get
                                        // one fixed URI.
                                        Package package = new Package()
                                        {
                                            carrier_id = ShipperCode.ToUpper() + "_" + random.Next(1111, 9999),
                                            package_id = random.Next(1111, 9999), 
                                            label_url = new Uri("http://www.google.cz"), 
                                            track_url = new Uri("http://www.google.cz")
                                        };
                                        // The list is the record's own field, so HasPackages() and
                                        // the grid helpers below read exactly these entries.
                                        ListOfPackages.Add(package);
                                    }
                                }
                                else
                                {
                                    // Built the same way as each package in the loop above, with
                                    // ids from the same seeded generator.
                                    Package package = new Package()
                                    {
                                        carrier_id = ShipperCode.ToUpper() + "_" + random.Next(1111, 9999),
                                        package_id = random.Next(1111, 9999), 
                                        label_url = new Uri("http://www.google.cz"), 
                                        track_url = new Uri("http://www.google.cz")
                                    };
                                    // This single entry is the whole package list for the record
                                    // on this branch.
                                    ListOfPackages.Add(package);
                                }

                                // Creation data is stamped before the save so the stored row
                                // carries it.
                                this.DateCreated = DateTime.Now;
                                // Both creation fields are overwritten on every call, so after a
                                // repeated call they show the latest run, not the first.
                                this.UserCreated = Program.frm1.GetActualUserName();
                                // The profile selected in the form's combo at this moment is
                                // stored; with no selection the null-conditional passes null to
                                // SetProfileName.
                                SetProfileName(Program.frm1.CmbProfiles.SelectedItem?.ToString());
                                // When SaveImmediately is false, the caller is responsible for
                                // persisting the record.
                                if (SaveImmediately)
                                {
                                    // A failed save aborts before the grid is touched, so the grid
                                    // never shows links for an unsaved record.
                                    if (!Program.frm1.DbObj.SaveRecord(this, Program.frm1.ChkNetworkSecurity.Checked)) throw new Exception("Nepodařilo se uložit údaje o štítku do databáze.");
                                }
                                // When no package exists, the grid row is not touched and keeps
                                // whatever it showed before, even though the record now holds an
                                // empty package list.
                                if (HasPackages())
                                {
                                    // RowIndex -1 means the record has no grid row, so the grid
                                    // cells are left alone.
                                    if (RowIndex > -1)
                                    {
                                        // The cast needs the track_url column to hold text box
                                        // cells; a different cell type raises
                                        // InvalidCastException, which the catch returns as the
                                        // error after the record may already have been saved.
                                        Functions.FillTextboxWithLinkText((DataGridViewTextBoxCell)Program.frm1.dataGridTable["track_url", RowIndex], ListOfPackages);
                                        // The package numbers are written into the packages
                                        // column's combo cell, with IsMuService() handed to the
                                        // helper; the same cast rule applies as for the text cell.
                                        Functions.FillComboboxWithPackageNumbers((DataGridViewComboBoxCell)Program.frm1.dataGridTable["packages", RowIndex], ListOfPackages, IsMuService());
                                    }   
                                }
                            }
                            else
                            {
                                // For this API name a non-empty CustomField1 blocks label
                                // creation, and its own text becomes the error message.
                                if (Functions.IsLanraBex(Program.frm1.TxtBbApiName.Text))
                                {
                                    // Thrown before BalikOptions exists, so nothing is sent to the
                                    // service. The catch passes the text through
                                    // ParseBalikobotErrors first, and uses it unchanged only if
                                    // parsing gives nothing.
                                    if (!String.IsNullOrEmpty(CustomField1)) throw new Exception(CustomField1);
                                }

                                // Only this API name runs the weight cap; under any other API name
                                // these carriers accept any weight here.
                                if (Functions.IsSyriria(Program.frm1.TxtBbApiName.Text))
                                {
                                    // Only these four carriers are capped, and only for this API
                                    // name.
                                    if (ShipperCode == "dpd" || ShipperCode == "cp" || ShipperCode == "balikovna" || ShipperCode == "zasilkovna")
                                    {
                                        // The comparison is strict: exactly 30 kg is allowed, 30.1
                                        // is refused.
                                        if (Options.Weight > 30)
                                        {
                                            // Raised before any option is built, so an overweight
                                            // shipment never reaches the service. It does not
                                            // depend on whether the carrier lists "weight".
                                            throw new Exception("Máte zakázáno vytisknout štítek na DPD/Poštu/Zásilkovnu s hmotností nad 30 kg.");
                                        }
                                    }
                                }

                                // Same rule as above for these API names: any text in CustomField1
                                // is returned as the error and no label is made.
                                if (Functions.IsRalsalia(Program.frm1.TxtBbApiName.Text) || Functions.IsSolterelSk(Program.frm1.TxtBbApiName.Text) || Functions.IsMinovio(Program.frm1.TxtBbApiName.Text) || Functions.IsWelleNix(Program.frm1.TxtBbApiName.Text))
                                {
                                    // Like the CustomField1 check above, this ends the method
                                    // before any option is built or sent.
                                    if (!String.IsNullOrEmpty(CustomField1)) throw new Exception(CustomField1);
                                }

                                // Key/value options sent to the service with the shipment. Keys
                                // set later in this method overwrite earlier ones, so the order of
                                // the blocks below matters.
                                Dictionary<string, object> BalikOptions = new Dictionary<string, object>();
                                // An aggregated record joins the order ids of all its documents,
                                // e.g. "A1", "B2" gives "A1, B2". With none, it falls back to the
                                // record's own id like a plain record.
                                if (this is RecordAggregated realOrderIdData)
                                {
                                    // If RealOrderIdZeVsechDokladu is null, ?.Count() gives null,
                                    // and a comparison of null with 0 is false in C#, so a null
                                    // list takes the same fallback as an empty one.
                                    if (realOrderIdData.RealOrderIdZeVsechDokladu?.Count() > 0)
                                    {
                                        // Stored as a string; the reference blocks below cast
                                        // real_order_id back with (string), so whatever is stored
                                        // under this key must be a string for those casts to
                                        // succeed.
                                        BalikOptions["real_order_id"] = string.Join(", ", realOrderIdData.RealOrderIdZeVsechDokladu);
                                    }
                                    else BalikOptions["real_order_id"] = GetRealOrderIdData(Program.frm1.TxtBbApiName.Text);
                                }
                                else BalikOptions["real_order_id"] = GetRealOrderIdData(Program.frm1.TxtBbApiName.Text);

                                // Kept in a local because it is reused for insurance currency,
                                // cash on delivery and the non-cash currency further down.
                                string currency = Currency;
                                // This local is read only for the price key; the multi-package
                                // split further down divides Options.Price itself, not this copy.
                                var price = Options.Price;

                                // GetOptions(ShipperCode) is called again at each check in this
                                // method; every Contains test asks whether the carrier accepts
                                // that option name.
                                if (Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("price"))
                                {
                                    // This is the total price. For multi-parcel shipments it may
                                    // be replaced by a per-package share in the split block
                                    // further down.
                                    BalikOptions["price"] = price.ToString();
                                }
                                   
                                // These two are sent for every carrier on this path.
                                BalikOptions["return_full_errors"] = true;
                                // Both flags are stored as the bool true, not passed through
                                // ConvertBoolToString like most flags in this method, so they
                                // reach the dictionary as a different value type.
                                BalikOptions["return_track"] = true;
                                // This substitution runs before the branch_id block so that, for
                                // zasilkovna, the substituted value is the one that block sees.
                                if (ShipperCode.Equals("zasilkovna"))
                                {
                                    // When the account has no separate branch list for this
                                    // carrier, the service code doubles as the branch id. This
                                    // overwrites the record's BranchId field, not just the
                                    // request.
                                    if (!Program.frm1.BBotObj.MaZasilkovnaOddelenePobocky())
                                    {
                                        // Because BranchId is a field of the record, the service
                                        // code stays in it after this call and is what a later
                                        // save stores.
                                        BranchId = ShipperService;
                                    }
                                }
                                // A branch id of "0" is treated as no branch and is not sent.
                                if (!string.IsNullOrEmpty(BranchId) && Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("branch_id") && BranchId != "0")
                                {
                                    // A carrier without branch_id in its option list gets no
                                    // branch even when BranchId is filled. For ups and dhlde the
                                    // carrier blocks further down may write branch_id again from
                                    // DHLDEBranchId and replace this value.
                                    BalikOptions["branch_id"] = BranchId;
                                }   
                                // Each dimension is sent only when it is positive and the carrier
                                // lists that option. Zero or negative values are dropped silently.
                                if (Options.Weight > 0 && Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("weight"))
                                {
                                    // ToString() without a format uses the current culture, so the
                                    // decimal separator of a fractional weight depends on the
                                    // machine's settings.
                                    BalikOptions["weight"] = Options.Weight.ToString();
                                }
                                if (Options.Width > 0 && Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("width"))
                                {
                                    // Same rule as weight: positive and listed, else no key.
                                    BalikOptions["width"] = Options.Width.ToString();
                                }
                                if (Options.Height > 0 && Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("height"))
                                {
                                    // Same rule as weight: positive and listed, else no key.
                                    BalikOptions["height"] = Options.Height.ToString();
                                }
                                if (Options.Length > 0 && Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("length"))
                                {
                                    // Same rule as weight: positive and listed, else no key.
                                    BalikOptions["length"] = Options.Length.ToString();
                                }
                                if (Options.Volume > 0 && Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("volume"))
                                {
                                    // Volume may later be replaced by a per-package share in the
                                    // split block when PackagesCount is above 1.
                                    BalikOptions["volume"] = Options.Volume.ToString();
                                }
                                // False flags are never sent for credit_card and swap. Absence of
                                // the key stands for false.
                                if (Options.CreditCard && Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("credit_card"))
                                {
                                    // This branch only runs for true, so the converted value is
                                    // always the true form of ConvertBoolToString.
                                    BalikOptions["credit_card"] = Functions.ConvertBoolToString(Options.CreditCard);
                                }
                                if (Options.Swap && Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("swap"))
                                {
                                    // As for credit_card, only the true form is ever sent.
                                    BalikOptions["swap"] = Functions.ConvertBoolToString(Options.Swap);
                                }
                                // An explicit insurance currency always wins. Otherwise the record
                                // currency is used, but only for the carriers listed below; other
                                // carriers get no ins_currency at all.
                                if (Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("ins_currency"))
                                {
                                    // A filled InsCurrency is sent as typed for any carrier that
                                    // lists ins_currency, not just the nine named below.
                                    if (!string.IsNullOrEmpty(Options.InsCurrency))
                                    {
                                        // The explicit value is not checked against the record
                                        // currency; the two may differ.
                                        BalikOptions["ins_currency"] = Options.InsCurrency;
                                    }
                                    else if (string.IsNullOrEmpty(Options.InsCurrency) && !string.IsNullOrEmpty(currency))
                                    {
                                        // The record currency is used only for these nine
                                        // carriers, e.g. a gls record in EUR with no explicit
                                        // insurance currency sends no ins_currency at all.
                                        if (ShipperCode == "fedex" || ShipperCode == "dhl" || ShipperCode == "ups" ||
                                            ShipperCode == "dachser" || ShipperCode == "spring" || ShipperCode == "japo" || ShipperCode == "magyarposta" ||
                                            ShipperCode == "ppl" || ShipperCode == "onebyallegro")
                                        {
                                            // Uses the local copy of Currency taken above.
                                            BalikOptions["ins_currency"] = currency;
                                        }
                                    }
                                }
                                // The reference is the order id cut to the carrier's length limit,
                                // e.g. a 30-character id becomes its first 20 characters for gls.
                                // Carriers not listed get no reference key.
                                if (ShipperCode.Equals("fofr"))
                                {
                                    // fofr gets the shortest limit, 15 characters, e.g.
                                    // "ABCDEFGHIJKLMNOPQ" (17 characters) becomes
                                    // "ABCDEFGHIJKLMNO".
                                    BalikOptions["reference"] = Functions.TruncateString((string)BalikOptions["real_order_id"], 15);
                                }
                                else if (ShipperCode.Equals("gls") || ShipperCode.Equals("geis") || ShipperCode.Equals("onebyallegro"))
                                {
                                    // These three carriers share a 20-character limit.
                                    BalikOptions["reference"] = Functions.TruncateString((string)BalikOptions["real_order_id"], 20);
                                }
                                else if (ShipperCode.Equals("tnt") || ShipperCode.Equals("fedex"))
                                {
                                    // tnt and fedex share a 24-character limit.
                                    BalikOptions["reference"] = Functions.TruncateString((string)BalikOptions["real_order_id"], 24);
                                }
                                else if (ShipperCode.Equals("gw"))
                                {
                                    // gw alone has a 26-character limit; gwcz is in the
                                    // 35-character group below.
                                    BalikOptions["reference"] = Functions.TruncateString((string)BalikOptions["real_order_id"], 26);
                                }
                                else if (ShipperCode.Equals("dpd") || ShipperCode.Equals("pbh") || ShipperCode.Equals("sps") || ShipperCode.Equals("ups") || ShipperCode.Equals("gwcz") ||
                                    ShipperCode.Equals("dhlfreightec") || ShipperCode.Equals("dachser") || ShipperCode.Equals("raben") || ShipperCode.Equals("kurier") || ShipperCode.Equals("dbschenker") || ShipperCode.Equals("dsv") || ShipperCode.Equals("japo") || 
                                    ShipperCode.Equals("qdl") || ShipperCode.Equals("dhl") || ShipperCode.Equals("sameday") || ShipperCode.Equals("dhlde"))
                                {
                                    // Sixteen carriers share the 35-character limit, sameday and
                                    // dhlde included.
                                    BalikOptions["reference"] = Functions.TruncateString((string)BalikOptions["real_order_id"], 35);
                                }
                                else if (ShipperCode.Equals("cp") || ShipperCode.Equals("balikovna") || ShipperCode.Equals("messenger") || ShipperCode.Equals("toptrans") || ShipperCode.Equals("liftago"))
                                {
                                    // These five carriers share a 40-character limit; an id of 40
                                    // characters or fewer is sent whole.
                                    BalikOptions["reference"] = Functions.TruncateString((string)BalikOptions["real_order_id"], 40);
                                }
                                else if (ShipperCode.Equals("ppl") || ShipperCode.Equals("intime") || ShipperCode.Equals("sds"))
                                {
                                    // These three carriers share a 50-character limit.
                                    BalikOptions["reference"] = Functions.TruncateString((string)BalikOptions["real_order_id"], 50);
                                }
                                else if (ShipperCode.Equals("magyarposta"))
                                {
                                    // magyarposta has the longest limit, 60 characters.
                                    BalikOptions["reference"] = Functions.TruncateString((string)BalikOptions["real_order_id"], 60);
                                }
                                // For geis with MU, the note goes to both the recipient and the
                                // driver note. The generic "note" key is then never set, even if
                                // the carrier lists it.
                                if (ShipperCode.Equals("geis") && IsMuService())
                                {
                                    // No emptiness check here, so both note keys are written even
                                    // when Options.Note is empty or null.
                                    BalikOptions["note_recipient"] = Options.Note;
                                    // note_driver set here can later be replaced only by blocks of
                                    // other carriers, so for geis it always equals the recipient
                                    // note.
                                    BalikOptions["note_driver"] = Options.Note;
                                }
                                else
                                {
                                    // For messenger the note always goes to note_recipient,
                                    // without checking the carrier option list.
                                    if (ShipperCode.Equals("messenger"))
                                    {
                                        // An empty note sends nothing for messenger; its own
                                        // driver note comes from NoteDriver in the messenger
                                        // block.
                                        if (!string.IsNullOrEmpty(Options.Note))
                                        {
                                            BalikOptions["note_recipient"] = Options.Note;
                                        }
                                    }
                                    else
                                    {
                                        // Every other carrier gets the note only when it is filled
                                        // and the carrier lists "note"; fofr can therefore send
                                        // both note and its own note_recipient.
                                        if (!string.IsNullOrEmpty(Options.Note) && Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("note"))
                                        {
                                            BalikOptions["note"] = Options.Note;
                                        }
                                    }    
                                }

                                // Each carrier block below adds only that carrier's own keys. A
                                // flag that is off is simply left out rather than sent as false,
                                // except where noted.
                                if (ShipperCode.Equals("ppl"))
                                {
                                    // Bank number and bank code are checked separately, so one can
                                    // be sent without the other.
                                    if (!string.IsNullOrEmpty(Options.BankNumber))
                                    {
                                        // The same BankNumber property feeds bank_account_number
                                        // for several carriers; fedex maps it to a different key.
                                        BalikOptions["bank_account_number"] = Options.BankNumber;
                                    }
                                    if (!string.IsNullOrEmpty(Options.BankCode))
                                    {
                                        // bank_code is read for ppl, dpd and fofr only.
                                        BalikOptions["bank_code"] = Options.BankCode;
                                    }
                                    // For the listed PPL services, sat_delivery is always sent,
                                    // also as false when the option is off.
                                    if (Balikobot.PPL_SAT_DELIVERY_SERVICES.Contains(ShipperService))
                                    {
                                        // Membership is tested with the current ShipperService
                                        // value, so a service outside the list never sends
                                        // sat_delivery, even with PPLSatDelivery on.
                                        BalikOptions["sat_delivery"] = Functions.ConvertBoolToString(Options.PPLSatDelivery);
                                    }
                                    // DelInsurance is the shared insurance flag read by many
                                    // carrier blocks; gw, gwcz, sps and dhl read their own
                                    // insurance properties instead.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // ADRService feeds adr_service for ppl, dhlfreightec, geis and
                                    // toptrans.
                                    if (Options.ADRService)
                                    {
                                        BalikOptions["adr_service"] = Functions.ConvertBoolToString(Options.ADRService);
                                    }
                                    // The property named for zasilkovna is reused for ppl; the
                                    // same property is also passed to AddAsync further down.
                                    if (Options.ZasilkovnaReturnFinalCarrierId)
                                    {
                                        BalikOptions["return_final_carrier_id"] = Functions.ConvertBoolToString(Options.ZasilkovnaReturnFinalCarrierId);
                                    }
                                    // DelExworks feeds del_exworks for ppl, dhlfreightec, geis,
                                    // fofr, dhlde and dhl.
                                    if (Options.DelExworks)
                                    {
                                        BalikOptions["del_exworks"] = Functions.ConvertBoolToString(Options.DelExworks);
                                    }
                                    // Converting the literal true gives the same value as
                                    // converting the already-true flag.
                                    if (Options.ComfortService)
                                    {
                                        BalikOptions["comfort_service"] = Functions.ConvertBoolToString(true);
                                    }
                                    // app_disp is also sent by dhlfreightec from the same AppDisp
                                    // property.
                                    if (Options.AppDisp)
                                    {
                                        BalikOptions["app_disp"] = Functions.ConvertBoolToString(true);
                                    }
                                    // PPLRequireFullAge is ppl's own age flag; other carriers read
                                    // their own age properties.
                                    if (Options.PPLRequireFullAge)
                                    {
                                        BalikOptions["require_full_age"] = Functions.ConvertBoolToString(true);
                                        // The minimum age is sent only together with
                                        // require_full_age, and only when it is positive.
                                        if (Options.PPLFullAgeMinimum > 0)
                                        {
                                            // PPLFullAgeMinimum is also read by the dhlde block
                                            // for the same key.
                                            BalikOptions["full_age_minimum"] = Options.PPLFullAgeMinimum.ToString();
                                        }
                                    }
                                    // RecId is read here and in the dhlde block.
                                    if (!string.IsNullOrEmpty(Options.RecId))
                                    {
                                        BalikOptions["rec_id"] = Options.RecId;
                                    }
                                    // customer_address_id is sent only for ppl.
                                    if (!string.IsNullOrEmpty(Options.CustomerAddressId))
                                    {
                                        BalikOptions["customer_address_id"] = Options.CustomerAddressId;
                                    }
                                    // Content lines are serialized per carrier, so the carrier
                                    // code passed here must match ShipperCode.
                                    if (ListOfContentData?.Count() > 0)
                                    {
                                        // For a null list, ?.Count() is null and the comparison is
                                        // false, so no content_data key is written.
                                        BalikOptions["content_data"] = ContentData.MakeJsonFromContentData(ListOfContentData, "ppl");
                                    }
                                }
                                else if (ShipperCode.Equals("dhlfreightec"))
                                {
                                    // dhlfreightec flags follow the same pattern: only true values
                                    // get a key.
                                    if (Options.ADRService)
                                    {
                                        BalikOptions["adr_service"] = Functions.ConvertBoolToString(Options.ADRService);
                                    }
                                    // See the shared DelInsurance rule above.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // PieceNumbers feeds get_piece_numbers for dhlfreightec, geis,
                                    // toptrans, gw, qdl, onebyallegro and dhl.
                                    if (Options.PieceNumbers)
                                    {
                                        BalikOptions["get_piece_numbers"] = Functions.ConvertBoolToString(Options.PieceNumbers);
                                    }
                                    // TermsOfTrade is the general terms field; gw, gwcz and dhl
                                    // read their own terms properties instead.
                                    if (!string.IsNullOrEmpty(Options.TermsOfTrade))
                                    {
                                        BalikOptions["terms_of_trade"] = Options.TermsOfTrade;
                                    }
                                    // Same DelExworks flag as for ppl.
                                    if (Options.DelExworks)
                                    {
                                        BalikOptions["del_exworks"] = Functions.ConvertBoolToString(Options.DelExworks);
                                    }
                                    // Sent as a number, not a string, unlike most other values.
                                    if (Options.WrapBackCount > 0)
                                    {
                                        BalikOptions["wrap_back_count"] = Options.WrapBackCount;
                                    }
                                    // The four manipulation flags are independent; any combination
                                    // can be sent.
                                    if (Options.DeliveryManipulationCart)
                                    {
                                        BalikOptions["delivery_manipulation_cart"] = Functions.ConvertBoolToString(Options.DeliveryManipulationCart);
                                    }
                                    // delivery_manipulation_lift is also sent for dbschenker and
                                    // dsv.
                                    if (Options.DeliveryManipulationLift)
                                    {
                                        BalikOptions["delivery_manipulation_lift"] = Functions.ConvertBoolToString(Options.DeliveryManipulationLift);
                                    }
                                    // pickup_manipulation_cart is sent only for dhlfreightec.
                                    if (Options.PickupManipulationCart)
                                    {
                                        BalikOptions["pickup_manipulation_cart"] = Functions.ConvertBoolToString(Options.PickupManipulationCart);
                                    }
                                    // pickup_manipulation_lift is also sent for dbschenker and
                                    // dsv.
                                    if (Options.PickupManipulationLift)
                                    {
                                        BalikOptions["pickup_manipulation_lift"] = Functions.ConvertBoolToString(Options.PickupManipulationLift);
                                    }
                                    // Here the converted flag itself is sent; the ppl block
                                    // converts the literal true.
                                    if (Options.ComfortService)
                                    {
                                        BalikOptions["comfort_service"] = Functions.ConvertBoolToString(Options.ComfortService);
                                    }
                                    // Same AppDisp property as in the ppl block.
                                    if (Options.AppDisp)
                                    {
                                        BalikOptions["app_disp"] = Functions.ConvertBoolToString(Options.AppDisp);
                                    }
                                    // Selected services are joined with "+", e.g. "NON-STACKABLE".
                                    // With none selected, no services key is sent.
                                    List<string> services = new List<string>();
                                    // With one flag only, the joined value is either exactly
                                    // "NON-STACKABLE" or no key at all.
                                    if (Options.DHLFreightECService1)
                                    {
                                        services.Add("NON-STACKABLE");
                                    }
                                    // An empty list leaves out the services key, rather than
                                    // sending "".
                                    if (services.Count > 0)
                                    {
                                        BalikOptions["services"] = string.Join("+", services);
                                    }
                                }
                                else if (ShipperCode.Equals("geis"))
                                {
                                    // BalikovnaRecContact feeds rec_contact for geis, dpd,
                                    // balikovna, cp, toptrans, sp, zasilkovna and dhl.
                                    if (!string.IsNullOrEmpty(Options.BalikovnaRecContact))
                                    {
                                        BalikOptions["rec_contact"] = Options.BalikovnaRecContact;
                                    }
                                    // TT_VDL_SERVICE also feeds vdl_service for toptrans and
                                    // inpost.
                                    if (Options.TT_VDL_SERVICE)
                                    {
                                        BalikOptions["vdl_service"] = Functions.ConvertBoolToString(Options.TT_VDL_SERVICE);
                                    }
                                    // Same PieceNumbers property as for dhlfreightec.
                                    if (Options.PieceNumbers)
                                    {
                                        BalikOptions["get_piece_numbers"] = Functions.ConvertBoolToString(Options.PieceNumbers);
                                    }
                                    // geis sends the bank number without a bank code.
                                    if (!string.IsNullOrEmpty(Options.BankNumber))
                                    {
                                        BalikOptions["bank_account_number"] = Options.BankNumber;
                                    }
                                    // DateTime.MinValue means no date was chosen. Dates go out as
                                    // yyyy-MM-dd, times as HH:mm.
                                    if (Options.PickupDate > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_date"] = Options.PickupDate.ToString("yyyy-MM-dd");
                                    }
                                    // GeisRequireFullAge is read only here.
                                    if (Options.GeisRequireFullAge)
                                    {
                                        BalikOptions["require_full_age"] = Functions.ConvertBoolToString(Options.GeisRequireFullAge);
                                    }
                                    // See the shared DelInsurance rule.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // Content is sent only when filled, unlike the dhl block,
                                    // which always writes it.
                                    if (!string.IsNullOrEmpty(Options.Content))
                                    {
                                        BalikOptions["content"] = Options.Content;
                                    }
                                    // Same ADRService flag as ppl and dhlfreightec.
                                    if (Options.ADRService)
                                    {
                                        BalikOptions["adr_service"] = Functions.ConvertBoolToString(Options.ADRService);
                                    }
                                    // EmailNotification is shared by many carrier blocks; ups and
                                    // sps use their own email properties.
                                    if (Options.EmailNotification)
                                    {
                                        BalikOptions["email_notification"] = Functions.ConvertBoolToString(Options.EmailNotification);
                                    }
                                    // SMSNotification is shared by many carrier blocks; gw, gwcz
                                    // and sps use their own SMS properties.
                                    if (Options.SMSNotification)
                                    {
                                        BalikOptions["sms_notification"] = Functions.ConvertBoolToString(Options.SMSNotification);
                                    }
                                    // For geis, PhoneDeliveryNotification goes out as
                                    // phone_notification; dachser and raben send the same flag as
                                    // phone_delivery_notification.
                                    if (Options.PhoneDeliveryNotification)
                                    {
                                        BalikOptions["phone_notification"] = Functions.ConvertBoolToString(Options.PhoneDeliveryNotification);
                                    }
                                    // Same DelExworks flag as ppl.
                                    if (Options.DelExworks)
                                    {
                                        BalikOptions["del_exworks"] = Functions.ConvertBoolToString(Options.DelExworks);
                                    }
                                }
                                else if (ShipperCode.Equals("intime"))
                                {
                                    // IntimeRequireFullAge is intime's own age flag.
                                    if (Options.IntimeRequireFullAge)
                                    {
                                        BalikOptions["require_full_age"] = Functions.ConvertBoolToString(Options.IntimeRequireFullAge);
                                    }
                                    // intime sends only age and insurance from its own block; its
                                    // reference was set above with the 50-character limit.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                }
                                else if (ShipperCode.Equals("ulozenka"))
                                {
                                    // ulozenka gets only this age flag from a carrier block; it is
                                    // not in any reference list, so it sends no reference.
                                    if (Options.UlozenkaRequireFullAge)
                                    {
                                        BalikOptions["require_full_age"] = Functions.ConvertBoolToString(Options.UlozenkaRequireFullAge);
                                    }
                                }
                                else if (ShipperCode.Equals("kurier"))
                                {
                                    // kurier sends insurance, phone and SMS flags and the bank
                                    // number.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // Sent as phone_notification, as for geis.
                                    if (Options.PhoneDeliveryNotification)
                                    {
                                        BalikOptions["phone_notification"] = Functions.ConvertBoolToString(Options.PhoneDeliveryNotification);
                                    }
                                    // Same SMSNotification property as geis.
                                    if (Options.SMSNotification)
                                    {
                                        BalikOptions["sms_notification"] = Functions.ConvertBoolToString(Options.SMSNotification);
                                    }
                                    // kurier sends the bank number without a bank code.
                                    if (!string.IsNullOrEmpty(Options.BankNumber))
                                    {
                                        BalikOptions["bank_account_number"] = Options.BankNumber;
                                    }
                                }
                                else if (ShipperCode.Equals("dpd"))
                                {
                                    // dpd reads the shared BalikovnaRecContact for rec_contact.
                                    if (!string.IsNullOrEmpty(Options.BalikovnaRecContact))
                                    {
                                        BalikOptions["rec_contact"] = Options.BalikovnaRecContact;
                                    }
                                    // DPDRequireFullAge is dpd's own age flag.
                                    if (Options.DPDRequireFullAge)
                                    {
                                        BalikOptions["require_full_age"] = Functions.ConvertBoolToString(Options.DPDRequireFullAge);
                                    }
                                    // See the shared DelInsurance rule.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // Same SMSNotification property as geis and kurier.
                                    if (Options.SMSNotification)
                                    {
                                        BalikOptions["sms_notification"] = Functions.ConvertBoolToString(Options.SMSNotification);
                                    }
                                    // The three personal delivery fields are checked one by one,
                                    // so any combination may be sent. For gwcz the floor is sent
                                    // under a different key.
                                    if (!string.IsNullOrEmpty(Options.PersDeliveryFloor))
                                    {
                                        BalikOptions["pers_delivery_floor"] = Options.PersDeliveryFloor;
                                    }
                                    // The building is sent only for dpd.
                                    if (!string.IsNullOrEmpty(Options.PersDeliveryBuilding))
                                    {
                                        BalikOptions["pers_delivery_building"] = Options.PersDeliveryBuilding;
                                    }
                                    // The department is sent only for dpd.
                                    if (!string.IsNullOrEmpty(Options.PersDeliveryDepartment))
                                    {
                                        BalikOptions["pers_delivery_department"] = Options.PersDeliveryDepartment;
                                    }
                                    // dpd can send the full set of bank fields; each is checked on
                                    // its own.
                                    if (!string.IsNullOrEmpty(Options.BankNumber))
                                    {
                                        BalikOptions["bank_account_number"] = Options.BankNumber;
                                    }
                                    // bank_code is read for ppl, dpd and fofr.
                                    if (!string.IsNullOrEmpty(Options.BankCode))
                                    {
                                        BalikOptions["bank_code"] = Options.BankCode;
                                    }
                                    // bank_name is sent only for dpd.
                                    if (!string.IsNullOrEmpty(Options.BankName))
                                    {
                                        BalikOptions["bank_name"] = Options.BankName;
                                    }
                                    // bank_account_name is sent only for dpd.
                                    if (!string.IsNullOrEmpty(Options.BankAccountName))
                                    {
                                        BalikOptions["bank_account_name"] = Options.BankAccountName;
                                    }
                                    // IBAN and SWIFT are independent of the local account fields,
                                    // so both kinds can be sent together.
                                    if (!string.IsNullOrEmpty(Options.Iban))
                                    {
                                        BalikOptions["iban"] = Options.Iban;
                                    }
                                    // swift is sent only for dpd.
                                    if (!string.IsNullOrEmpty(Options.Swift))
                                    {
                                        BalikOptions["swift"] = Options.Swift;
                                    }
                                    // The zasilkovna-named property is reused for dpd's
                                    // consign_password.
                                    if (Options.ZasilkovnaConsignPassword)
                                    {
                                        BalikOptions["consign_password"] = Functions.ConvertBoolToString(Options.ZasilkovnaConsignPassword);
                                    }
                                    // A chosen invoice file that is missing aborts the whole
                                    // label. The file is sent base64 encoded.
                                    if (!string.IsNullOrEmpty(Options.InvoicePdf))
                                    {
                                        // File.Exists returns false, rather than throwing, for an
                                        // invalid path or one the process cannot check, so such a
                                        // file is treated as missing and aborts the label.
                                        if (System.IO.File.Exists(Options.InvoicePdf))
                                        {
                                            // The whole file is read into memory and kept in the
                                            // dictionary as one base64 string.
                                            BalikOptions["invoice_pdf"] = Convert.ToBase64String(System.IO.File.ReadAllBytes(Options.InvoicePdf));
                                        }
                                        else throw new Exception("Máte vybranou fakturu pro celní účely, ale PDF faktura '" + Options.InvoicePdf + "' neexistuje.");
                                    }
                                }
                                else if (ShipperCode.Equals("balikovna"))
                                {
                                    // Service codes are added in a fixed order and joined with
                                    // "+", e.g. two selected flags give "1+1A". The size code, if
                                    // any, is appended last as one more service.
                                    List<string> services = new List<string>();
                                    // balikovna codes go in a fixed order, with the size code
                                    // last, e.g. CPDoVlastnichRukou and CPKrehke give "1+11".
                                    if (Options.CPDoVlastnichRukou)
                                    {
                                        services.Add("1");
                                    }
                                    // The CP-prefixed flags are shared with the cp block, which
                                    // orders them differently.
                                    if (Options.CPDoruc8_14)
                                    {
                                        services.Add("1A");
                                    }
                                    // Same flag as cp's "1B".
                                    if (Options.CPDoruc13_19)
                                    {
                                        services.Add("1B");
                                    }
                                    // Same flag as cp's "1D".
                                    if (Options.CP1D)
                                    {
                                        services.Add("1D");
                                    }
                                    // The Balikovna-prefixed flags are read only in this block.
                                    if (Options.BalikovnaNestandard)
                                    {
                                        services.Add("1N");
                                    }
                                    // Same flag as cp's "1V".
                                    if (Options.CPOdvozZbozi)
                                    {
                                        services.Add("1V");
                                    }
                                    // Same flag as cp's "3".
                                    if (Options.CPDodejka)
                                    {
                                        services.Add("3");
                                    }
                                    // Same flag as cp's "10".
                                    if (Options.CPNeskladne)
                                    {
                                        services.Add("10");
                                    }
                                    // Same flag as cp's "11".
                                    if (Options.CPKrehke)
                                    {
                                        services.Add("11");
                                    }
                                    // Read only for balikovna.
                                    if (Options.BalikovnaNeprodluzovatLhutu)
                                    {
                                        services.Add("16");
                                    }
                                    // Read only for balikovna.
                                    if (Options.BalikovnaOdvozSpotrebice)
                                    {
                                        services.Add("25");
                                    }
                                    // Read only for balikovna.
                                    if (Options.BalikovnaNedosilat)
                                    {
                                        services.Add("26");
                                    }
                                    // This only adds a service code; it does not lift the 30 kg
                                    // cap that one API name applies to balikovna earlier, which
                                    // throws before this point.
                                    if (Options.BalikovnaNad30Kg)
                                    {
                                        services.Add("29");
                                    }
                                    // Same flag as cp's "30".
                                    if (Options.CPProdlouzeniLhuty)
                                    {
                                        services.Add("30");
                                    }
                                    // Read only for balikovna.
                                    if (Options.BalikovnaAvizoSms)
                                    {
                                        services.Add("34");
                                    }
                                    // Same flag as cp's "40".
                                    if (Options.CPDodaniFirme)
                                    {
                                        services.Add("40");
                                    }
                                    // Same flag as cp's "45".
                                    if (Options.CPAVizoSMSMail)
                                    {
                                        services.Add("45");
                                    }
                                    // Same flag as cp's "46".
                                    if (Options.CPAVizoMail)
                                    {
                                        services.Add("46");
                                    }
                                    // Read only for balikovna.
                                    if (Options.BalikovnaNeklopit)
                                    {
                                        services.Add("47");
                                    }
                                    // The three e-delivery flags are independent, so more than one
                                    // of "76", "77" and "78" can be sent.
                                    if (Options.BalikovnaEDodejkaSms)
                                    {
                                        services.Add("76");
                                    }
                                    // See the e-delivery note above.
                                    if (Options.BalikovnaEDodejkaMail)
                                    {
                                        services.Add("77");
                                    }
                                    // See the e-delivery note above.
                                    if (Options.BalikovnaEDodejkaObe)
                                    {
                                        services.Add("78");
                                    }
                                    // "85" is the last fixed code before the size code.
                                    if (Options.BalikovnaPostBox)
                                    {
                                        services.Add("85");
                                    }
                                    // The size text is added as given; an empty or null size adds
                                    // nothing.
                                    if (!string.IsNullOrEmpty(Options.CPVelikostZasilky))
                                    {
                                        services.Add(Options.CPVelikostZasilky);
                                    }
                                    // Region feeds rec_region for balikovna, cp, sameday and
                                    // fedex; other carriers read their own region properties.
                                    if (!string.IsNullOrEmpty(Options.Region))
                                    {
                                        BalikOptions["rec_region"] = Options.Region;
                                    }   
                                    // See the shared DelInsurance rule.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // Same shared rec_contact source as the other carriers.
                                    if (!string.IsNullOrEmpty(Options.BalikovnaRecContact))
                                    {
                                        BalikOptions["rec_contact"] = Options.BalikovnaRecContact;
                                    }    
                                    // Sent as a number, as for dhlfreightec.
                                    if (Options.WrapBackCount > 0)
                                    {
                                        BalikOptions["wrap_back_count"] = Options.WrapBackCount;
                                    }    
                                    // CPRequireFullAge is shared with the cp block.
                                    if (Options.CPRequireFullAge)
                                    {
                                        BalikOptions["require_full_age"] = Functions.ConvertBoolToString(Options.CPRequireFullAge);
                                        // A birth date is sent only when age checking is on and
                                        // the date is set.
                                        if (Options.CPAgeDate > DateTime.MinValue)
                                        {
                                            // balikovna has no numeric-age fallback; with no date
                                            // set only require_full_age goes out.
                                            BalikOptions["full_age_data"] = Options.CPAgeDate.ToString("yyyy-MM-dd");
                                        }
                                    }
                                    // Joined only after every flag and the size code have been
                                    // added.
                                    if (services.Count > 0)
                                    {
                                        BalikOptions["services"] = string.Join("+", services);
                                    }
                                    // Serialized with the carrier code "balikovna".
                                    if (ListOfContentData?.Count() > 0)
                                    {
                                        BalikOptions["content_data"] = ContentData.MakeJsonFromContentData(ListOfContentData, "balikovna");
                                    }
                                }
                                else if (ShipperCode.Equals("cp"))
                                {
                                    // See the shared DelInsurance rule.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // Same shared rec_contact source.
                                    if (!string.IsNullOrEmpty(Options.BalikovnaRecContact))
                                    {
                                        BalikOptions["rec_contact"] = Options.BalikovnaRecContact;
                                    }
                                    // Same scheme as for balikovna, but with its own set and order
                                    // of codes.
                                    List<string> services = new List<string>();
                                    // cp orders its codes differently from balikovna, e.g.
                                    // CPAVizoMail and CPDoVlastnichRukou give "46+1" here but
                                    // "1+46" for balikovna.
                                    if (Options.CPAVizoMail)
                                    {
                                        services.Add("46");
                                    }
                                    // See the balikovna block for the same flag.
                                    if (Options.CPAVizoSMSMail)
                                    {
                                        services.Add("45");
                                    }
                                    // See the balikovna block for the same flag.
                                    if (Options.CPDodaniFirme)
                                    {
                                        services.Add("40");
                                    }
                                    // See the balikovna block for the same flag.
                                    if (Options.CPKrehke)
                                    {
                                        services.Add("11");
                                    }
                                    // See the balikovna block for the same flag.
                                    if (Options.CPNeskladne)
                                    {
                                        services.Add("10");
                                    }
                                    // See the balikovna block for the same flag.
                                    if (Options.CPOdvozZbozi)
                                    {
                                        services.Add("1V");
                                    }
                                    // See the balikovna block for the same flag.
                                    if (Options.CPDoruc8_14)
                                    {
                                        services.Add("1A");
                                    }
                                    // See the balikovna block for the same flag.
                                    if (Options.CPDoruc13_19)
                                    {
                                        services.Add("1B");
                                    }
                                    // See the balikovna block for the same flag.
                                    if (Options.CPDodejka)
                                    {
                                        services.Add("3");
                                    }
                                    // CP18, CP19, CPPosteRestante and CPPaletaBN are read only in
                                    // this cp block.
                                    if (Options.CP18)
                                    {
                                        services.Add("18");
                                    }
                                    // Read only for cp.
                                    if (Options.CP19)
                                    {
                                        services.Add("19");
                                    }
                                    // See the balikovna block for the same flag.
                                    if (Options.CP1D)
                                    {
                                        services.Add("1D");
                                    }
                                    // Here "1" comes late in the order; for balikovna it is first.
                                    if (Options.CPDoVlastnichRukou)
                                    {
                                        services.Add("1");
                                    }
                                    // See the balikovna block for the same flag.
                                    if (Options.CPProdlouzeniLhuty)
                                    {
                                        services.Add("30");
                                    }
                                    // Read only for cp.
                                    if (Options.CPPosteRestante)
                                    {
                                        services.Add("31");
                                    }
                                    // Read only for cp.
                                    if (Options.CPPaletaBN)
                                    {
                                        services.Add("68");
                                    }
                                    // The size code is last here too.
                                    if (!string.IsNullOrEmpty(Options.CPVelikostZasilky))
                                    {
                                        services.Add(Options.CPVelikostZasilky);
                                    }
                                    // Same Region property as balikovna.
                                    if (!string.IsNullOrEmpty(Options.Region))
                                    {
                                        BalikOptions["rec_region"] = Options.Region;
                                    }    
                                    // Same age flag as balikovna, but with a numeric fallback.
                                    if (Options.CPRequireFullAge)
                                    {
                                        BalikOptions["require_full_age"] = Functions.ConvertBoolToString(Options.CPRequireFullAge);
                                        // The date wins over the numeric age when both are set.
                                        // Both go under the same key, full_age_data.
                                        if (Options.CPAgeDate > DateTime.MinValue)
                                        {
                                            BalikOptions["full_age_data"] = Options.CPAgeDate.ToString("yyyy-MM-dd");
                                        }
                                        else if (Options.CPAge > 0)
                                        {
                                            // The numeric age is sent as text, e.g. 18 becomes
                                            // "18".
                                            BalikOptions["full_age_data"] = Options.CPAge.ToString();
                                        }
                                    }
                                    // Joined in the order built above.
                                    if (services.Count > 0)
                                    {
                                        BalikOptions["services"] = string.Join("+", services);
                                    }
                                    // Serialized with the carrier code "cp".
                                    if (ListOfContentData?.Count() > 0)
                                    {
                                        BalikOptions["content_data"] = ContentData.MakeJsonFromContentData(ListOfContentData, "cp");
                                    } 
                                }
                                else if (ShipperCode.Equals("toptrans"))
                                {
                                    // Same ADRService flag as ppl.
                                    if (Options.ADRService)
                                    {
                                        BalikOptions["adr_service"] = Functions.ConvertBoolToString(Options.ADRService);
                                    } 
                                    // toptrans sends the bank number without a bank code.
                                    if (!string.IsNullOrEmpty(Options.BankNumber))
                                    {
                                        BalikOptions["bank_account_number"] = Options.BankNumber;
                                    }    
                                    // Same PieceNumbers property as dhlfreightec.
                                    if (Options.PieceNumbers)
                                    {
                                        BalikOptions["get_piece_numbers"] = Functions.ConvertBoolToString(Options.PieceNumbers);
                                    }    
                                    // Same shared rec_contact source.
                                    if (!string.IsNullOrEmpty(Options.BalikovnaRecContact))
                                    {
                                        BalikOptions["rec_contact"] = Options.BalikovnaRecContact;
                                    }    
                                    // For toptrans, comfort_service comes from TT_COMFORT, while
                                    // ppl and dhlfreightec use ComfortService for the same key.
                                    if (Options.TT_COMFORT)
                                    {
                                        BalikOptions["comfort_service"] = Functions.ConvertBoolToString(Options.TT_COMFORT);
                                    }    
                                    // The three comfort levels are separate flags, and nothing
                                    // stops more than one being sent.
                                    if (Options.TT_COMFORT_PLUS)
                                    {
                                        BalikOptions["comfort_plus_service"] = Functions.ConvertBoolToString(Options.TT_COMFORT_PLUS);
                                    }    
                                    // See the comfort note above.
                                    if (Options.TT_COMFORT_EXCLUSIVE_SERVICE)
                                    {
                                        BalikOptions["comfort_exclusive_service"] = Functions.ConvertBoolToString(Options.TT_COMFORT_EXCLUSIVE_SERVICE);
                                    }    
                                    // Sent as a number.
                                    if (Options.WrapBackCount > 0)
                                    {
                                        BalikOptions["wrap_back_count"] = Options.WrapBackCount;
                                    }    
                                    // The wrap-back note is sent even when WrapBackCount is 0; the
                                    // two are independent.
                                    if (!string.IsNullOrEmpty(Options.TT_WRAP_BACK_NOTE))
                                    {
                                        BalikOptions["wrap_back_note"] = Options.TT_WRAP_BACK_NOTE;
                                    }    
                                    // toptrans uses TT_OVER_DIMENSION; dhlparcel sends the same
                                    // key from OverDimension.
                                    if (Options.TT_OVER_DIMENSION)
                                    {
                                        BalikOptions["over_dimension"] = Functions.ConvertBoolToString(Options.TT_OVER_DIMENSION);
                                    }    
                                    // toptrans sends phone_delivery_notification from its own TT_
                                    // flag, not from PhoneDeliveryNotification.
                                    if (Options.TT_PHONE_DELIVERY_NOTIFICATION)
                                    {
                                        BalikOptions["phone_delivery_notification"] = Functions.ConvertBoolToString(Options.TT_PHONE_DELIVERY_NOTIFICATION);
                                    }    
                                    // TT_PHONE_ORDER_NOTIFICATION is also read for dbschenker and
                                    // dsv.
                                    if (Options.TT_PHONE_ORDER_NOTIFICATION)
                                    {
                                        BalikOptions["phone_order_notification"] = Functions.ConvertBoolToString(Options.TT_PHONE_ORDER_NOTIFICATION);
                                    }      
                                    // Same TT_VDL_SERVICE flag as geis and inpost.
                                    if (Options.TT_VDL_SERVICE)
                                    {
                                        BalikOptions["vdl_service"] = Functions.ConvertBoolToString(Options.TT_VDL_SERVICE);
                                    }    
                                    // Content is sent only when filled.
                                    if (!string.IsNullOrEmpty(Options.Content))
                                    {
                                        BalikOptions["content"] = Options.Content;
                                    }    
                                }
                                else if (ShipperCode.Equals("gw"))
                                {
                                    // Same PieceNumbers property as dhlfreightec.
                                    if (Options.PieceNumbers)
                                    {
                                        BalikOptions["get_piece_numbers"] = Functions.ConvertBoolToString(Options.PieceNumbers);
                                    }   
                                    // gw and gwcz read the GW_ insurance, notification and
                                    // ex-works properties instead of the shared ones.
                                    if (Options.GW_DEL_INSURANCE)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.GW_DEL_INSURANCE);
                                    }   
                                    // Phone notification for gw comes from GW_PHONE_NOTIFICATION;
                                    // gwcz reads GWCZ_PHONE_NOTIFICATION.
                                    if (Options.GW_PHONE_NOTIFICATION)
                                    {
                                        BalikOptions["phone_notification"] = Functions.ConvertBoolToString(Options.GW_PHONE_NOTIFICATION);
                                    }   
                                    // Shared with gwcz.
                                    if (Options.GW_SMS_NOTIFICATION)
                                    {
                                        BalikOptions["sms_notification"] = Functions.ConvertBoolToString(Options.GW_SMS_NOTIFICATION);
                                    }
                                    // Content is sent only when filled.
                                    if (!string.IsNullOrEmpty(Options.Content))
                                    {
                                        BalikOptions["content"] = Options.Content;
                                    }                                                                  
                                    // Shared with gwcz.
                                    if (Options.GW_DEL_EXWORKS)
                                    {
                                        BalikOptions["del_exworks"] = Functions.ConvertBoolToString(Options.GW_DEL_EXWORKS);
                                    }   
                                    // Only the date is sent; the time part of GW_DELIVERY_DATE is
                                    // dropped by the format.
                                    if (Options.GW_DELIVERY_DATE > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_date"] = Options.GW_DELIVERY_DATE.ToString("yyyy-MM-dd");
                                    }  
                                    // GWTermsOfTrade is read for gw and gwcz only.
                                    if (!string.IsNullOrEmpty(Options.GWTermsOfTrade))
                                    {
                                        BalikOptions["terms_of_trade"] = Options.GWTermsOfTrade;
                                    }  
                                    // Up to three codes, e.g. N1B and N1E give "N1B+N1E".
                                    List<string> services = new List<string>();
                                    if (Options.GWServiceN1B)
                                    {
                                        services.Add("N1B");
                                    }
                                    if (Options.GWServiceN1C)
                                    {
                                        services.Add("N1C");
                                    }
                                    if (Options.GWServiceN1E)
                                    {
                                        services.Add("N1E");
                                    }
                                    // An empty list writes no services key.
                                    if (services.Count > 0)
                                    {
                                        BalikOptions["services"] = string.Join("+", services);
                                    } 
                                }
                                else if (ShipperCode.Equals("gwcz"))
                                {
                                    // gwcz sends no get_piece_numbers, unlike gw.
                                    if (Options.GW_DEL_INSURANCE)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.GW_DEL_INSURANCE);
                                    }   
                                    // Same GW_ SMS flag as gw.
                                    if (Options.GW_SMS_NOTIFICATION)
                                    {
                                        BalikOptions["sms_notification"] = Functions.ConvertBoolToString(Options.GW_SMS_NOTIFICATION);
                                    }  
                                    // Same date format as gw.
                                    if (Options.GW_DELIVERY_DATE > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_date"] = Options.GW_DELIVERY_DATE.ToString("yyyy-MM-dd");
                                    }  
                                    // For gwcz the delivery floor is sent under rec_floor_number,
                                    // not pers_delivery_floor.
                                    if (!string.IsNullOrEmpty(Options.PersDeliveryFloor))
                                    {
                                        BalikOptions["rec_floor_number"] = Options.PersDeliveryFloor;
                                    }    
                                    // Same GW_ ex-works flag as gw.
                                    if (Options.GW_DEL_EXWORKS)
                                    {
                                        BalikOptions["del_exworks"] = Functions.ConvertBoolToString(Options.GW_DEL_EXWORKS);
                                    }    
                                    // gwcz has its own phone flag, separate from gw's.
                                    if (Options.GWCZ_PHONE_NOTIFICATION)
                                    {
                                        BalikOptions["phone_notification"] = Functions.ConvertBoolToString(Options.GWCZ_PHONE_NOTIFICATION);
                                    }    
                                    // Content is sent only when filled.
                                    if (!string.IsNullOrEmpty(Options.Content))
                                    {
                                        BalikOptions["content"] = Options.Content;
                                    }
                                    // Shared with gw.
                                    if (!string.IsNullOrEmpty(Options.GWTermsOfTrade))
                                    {
                                        BalikOptions["terms_of_trade"] = Options.GWTermsOfTrade;
                                    }    
                                    // Five numeric codes in ascending order, e.g. services 2 and 5
                                    // give "2+5".
                                    List<string> services = new List<string>();
                                    if (Options.GWCZService1)
                                    {
                                        services.Add("1");
                                    }
                                    if (Options.GWCZService2)
                                    {
                                        services.Add("2");
                                    }
                                    if (Options.GWCZService3)
                                    {
                                        services.Add("3");
                                    }
                                    if (Options.GWCZService4)
                                    {
                                        services.Add("4");
                                    }
                                    if (Options.GWCZService5)
                                    {
                                        services.Add("5");
                                    }
                                    // An empty list writes no services key.
                                    if (services.Count > 0)
                                    {
                                        BalikOptions["services"] = string.Join("+", services);
                                    }
                                }
                                else if (ShipperCode.Equals("messenger"))
                                {
                                    // messenger's driver note comes from NoteDriver; its recipient
                                    // note was set earlier from Options.Note.
                                    if (!string.IsNullOrEmpty(Options.NoteDriver))
                                    {
                                        BalikOptions["note_driver"] = Options.NoteDriver;
                                    }
                                    // The shared RequireFullAge flag is read for messenger,
                                    // onebyallegro, fedex, ups and dhlde.
                                    if (Options.RequireFullAge)
                                    {
                                        BalikOptions["require_full_age"] = Functions.ConvertBoolToString(Options.RequireFullAge);
                                    }
                                    // Each date and time part is checked on its own, so a time can
                                    // go out without its date.
                                    if (Options.PickupDate > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_date"] = Options.PickupDate.ToString("yyyy-MM-dd");
                                    }
                                    // HH:mm takes only the time of day, e.g. any value at 09:05
                                    // gives "09:05".
                                    if (Options.PickupTimeFrom > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_time_from"] = Options.PickupTimeFrom.ToString("HH:mm");
                                    }
                                    // Same format as the start time.
                                    if (Options.PickupTimeTo > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_time_to"] = Options.PickupTimeTo.ToString("HH:mm");
                                    }
                                    // Date only; the time part is dropped by the format.
                                    if (Options.DeliveryDate > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_date"] = Options.DeliveryDate.ToString("yyyy-MM-dd");
                                    }
                                    // Time of day only.
                                    if (Options.DeliveryTimeFrom > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_time_from"] = Options.DeliveryTimeFrom.ToString("HH:mm");
                                    }
                                    // Time of day only.
                                    if (Options.DeliveryTimeTo > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_time_to"] = Options.DeliveryTimeTo.ToString("HH:mm");
                                    }
                                }
                                else if (ShipperCode.Equals("fofr"))
                                {
                                    // payer is sent only for fofr.
                                    if (!string.IsNullOrEmpty(Options.Payer))
                                    {
                                        BalikOptions["payer"] = Options.Payer;
                                    }
                                    // NoteDriver is read for messenger, fofr, dbschenker, dsv and
                                    // liftago.
                                    if (!string.IsNullOrEmpty(Options.NoteDriver))
                                    {
                                        BalikOptions["note_driver"] = Options.NoteDriver;
                                    }
                                    // NoteRecipient is separate from Options.Note; fofr goes
                                    // through the generic note block too, so it may send both note
                                    // and note_recipient.
                                    if (!string.IsNullOrEmpty(Options.NoteRecipient))
                                    {
                                        BalikOptions["note_recipient"] = Options.NoteRecipient;
                                    }
                                    // Content is sent only when filled.
                                    if (!string.IsNullOrEmpty(Options.Content))
                                    {
                                        BalikOptions["content"] = Options.Content;
                                    }
                                    // fofr sends both bank number and bank code when filled.
                                    if (!string.IsNullOrEmpty(Options.BankNumber))
                                    {
                                        BalikOptions["bank_account_number"] = Options.BankNumber;
                                    }
                                    if (!string.IsNullOrEmpty(Options.BankCode))
                                    {
                                        BalikOptions["bank_code"] = Options.BankCode;
                                    } 
                                    // fofr sends dates only, without time keys.
                                    if (Options.PickupDate > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_date"] = Options.PickupDate.ToString("yyyy-MM-dd");
                                    } 
                                    // Date only.
                                    if (Options.DeliveryDate > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_date"] = Options.DeliveryDate.ToString("yyyy-MM-dd");
                                    }
                                    // Same DelExworks flag as ppl.
                                    if (Options.DelExworks)
                                    {
                                        BalikOptions["del_exworks"] = Functions.ConvertBoolToString(Options.DelExworks);
                                    }
                                    // Same SMSNotification property as geis.
                                    if (Options.SMSNotification)
                                    {
                                        BalikOptions["sms_notification"] = Functions.ConvertBoolToString(Options.SMSNotification);
                                    }
                                    // Five numeric codes in ascending order, e.g. flags 1 and 4
                                    // give "1+4".
                                    List<string> services = new List<string>();
                                    if (Options.Fofr1Krehke)
                                    {
                                        services.Add("1");
                                    }
                                    if (Options.Fofr2Neklopit)
                                    {
                                        services.Add("2");
                                    }
                                    if (Options.Fofr3Destnik)
                                    {
                                        services.Add("3");
                                    }
                                    if (Options.Fofr4SMSPredSvozem)
                                    {
                                        services.Add("4");
                                    }
                                    if (Options.Fofr5SMSPredDorucenim)
                                    {
                                        services.Add("5");
                                    }
                                    // An empty list writes no services key.
                                    if (services.Count > 0)
                                    {
                                        BalikOptions["services"] = string.Join("+", services);
                                    }
                                }
                                else if (ShipperCode.Equals("dachser"))
                                {
                                    // StreetAppend feeds rec_street_append for dachser, liftago,
                                    // dhlparcel, fedex, ups and dhlde.
                                    if (!string.IsNullOrEmpty(Options.StreetAppend))
                                    {
                                        BalikOptions["rec_street_append"] = Options.StreetAppend;
                                    }
                                    // Shared TermsOfTrade field.
                                    if (!string.IsNullOrEmpty(Options.TermsOfTrade))
                                    {
                                        BalikOptions["terms_of_trade"] = Options.TermsOfTrade;
                                    }
                                    // Same SMSNotification property as geis.
                                    if (Options.SMSNotification)
                                    {
                                        BalikOptions["sms_notification"] = Functions.ConvertBoolToString(Options.SMSNotification);
                                    }
                                    // Same EmailNotification property as geis.
                                    if (Options.EmailNotification)
                                    {
                                        BalikOptions["email_notification"] = Functions.ConvertBoolToString(Options.EmailNotification);
                                    }
                                    // dachser sends this flag as phone_delivery_notification,
                                    // while geis, kurier and others send it as phone_notification.
                                    if (Options.PhoneDeliveryNotification)
                                    {
                                        BalikOptions["phone_delivery_notification"] = Functions.ConvertBoolToString(Options.PhoneDeliveryNotification);
                                    }
                                    // dachser sends only a delivery date, no pickup or time keys.
                                    if (Options.DeliveryDate > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_date"] = Options.DeliveryDate.ToString("yyyy-MM-dd");
                                    }
                                    // Content is sent only when filled.
                                    if (!string.IsNullOrEmpty(Options.Content))
                                    {
                                        BalikOptions["content"] = Options.Content;
                                    }
                                    // customs_indicator is sent only for dachser.
                                    if (Options.CustomsIndicator)
                                    {
                                        BalikOptions["customs_indicator"] = Functions.ConvertBoolToString(Options.CustomsIndicator);
                                    }
                                    // The country reference fields are shared with raben and
                                    // dbschenker/dsv.
                                    if (!string.IsNullOrEmpty(Options.CountryReference))
                                    {
                                        BalikOptions["country_reference"] = Options.CountryReference;
                                    }
                                    // Shared with raben and dbschenker/dsv.
                                    if (!string.IsNullOrEmpty(Options.CountryReferenceType))
                                    {
                                        BalikOptions["country_reference_type"] = Options.CountryReferenceType;
                                    }
                                    // country_reference_key is sent only for dachser.
                                    if (!string.IsNullOrEmpty(Options.CountryReferenceKey))
                                    {
                                        BalikOptions["country_reference_key"] = Options.CountryReferenceKey;
                                    }
                                    // One flag only, so the value is "1" or no key.
                                    List<string> services = new List<string>();
                                    if (Options.DachserService1)
                                    {
                                        services.Add("1");
                                    }
                                    if (services.Count > 0)
                                    {
                                        BalikOptions["services"] = string.Join("+", services);
                                    }
                                }
                                else if (ShipperCode.Equals("raben"))
                                {
                                    // note_invoice is sent only for raben.
                                    if (!string.IsNullOrEmpty(Options.NoteInvoice))
                                    {
                                        BalikOptions["note_invoice"] = Options.NoteInvoice;
                                    }
                                    // Shared country reference field.
                                    if (!string.IsNullOrEmpty(Options.CountryReference))
                                    {
                                        BalikOptions["country_reference"] = Options.CountryReference;
                                    }
                                    // Shared country reference type.
                                    if (!string.IsNullOrEmpty(Options.CountryReferenceType))
                                    {
                                        BalikOptions["country_reference_type"] = Options.CountryReferenceType;
                                    }
                                    // Shared TermsOfTrade field.
                                    if (!string.IsNullOrEmpty(Options.TermsOfTrade))
                                    {
                                        BalikOptions["terms_of_trade"] = Options.TermsOfTrade;
                                    }
                                    // Sent as a number.
                                    if (Options.WrapBackCount > 0)
                                    {
                                        BalikOptions["wrap_back_count"] = Options.WrapBackCount;
                                    }   
                                    // Same SMSNotification property as geis.
                                    if (Options.SMSNotification)
                                    {
                                        BalikOptions["sms_notification"] = Functions.ConvertBoolToString(Options.SMSNotification);
                                    }
                                    // Same EmailNotification property as geis.
                                    if (Options.EmailNotification)
                                    {
                                        BalikOptions["email_notification"] = Functions.ConvertBoolToString(Options.EmailNotification);
                                    }
                                    // Mapped as for dachser.
                                    if (Options.PhoneDeliveryNotification)
                                    {
                                        BalikOptions["phone_delivery_notification"] = Functions.ConvertBoolToString(Options.PhoneDeliveryNotification);
                                    }
                                    // raben also reads PhoneNotification into phone_notification,
                                    // so both phone keys can be sent.
                                    if (Options.PhoneNotification)
                                    {
                                        BalikOptions["phone_notification"] = Functions.ConvertBoolToString(Options.PhoneNotification);
                                    }  
                                    // Content is sent only when filled.
                                    if (!string.IsNullOrEmpty(Options.Content))
                                    {
                                        BalikOptions["content"] = Options.Content;
                                    }
                                    // Raben takes its services as one prepared string, used as
                                    // given, not built from flags.
                                    if (!string.IsNullOrEmpty(Options.Services))
                                    {
                                        BalikOptions["services"] = Options.Services;
                                    } 
                                    // See the shared DelInsurance rule.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // raben sends the full pickup and delivery date and time set,
                                    // each part on its own.
                                    if (Options.PickupDate > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_date"] = Options.PickupDate.ToString("yyyy-MM-dd");
                                    }
                                    // Time of day only.
                                    if (Options.PickupTimeFrom > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_time_from"] = Options.PickupTimeFrom.ToString("HH:mm");
                                    }
                                    // Time of day only.
                                    if (Options.PickupTimeTo > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_time_to"] = Options.PickupTimeTo.ToString("HH:mm");
                                    }
                                    // Date only.
                                    if (Options.DeliveryDate > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_date"] = Options.DeliveryDate.ToString("yyyy-MM-dd");
                                    }
                                    // Time of day only.
                                    if (Options.DeliveryTimeFrom > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_time_from"] = Options.DeliveryTimeFrom.ToString("HH:mm");
                                    }
                                    // Time of day only.
                                    if (Options.DeliveryTimeTo > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_time_to"] = Options.DeliveryTimeTo.ToString("HH:mm");
                                    }
                                }
                                else if (ShipperCode.Equals("sds"))
                                {
                                    // Sent as a number.
                                    if (Options.WrapBackCount > 0)
                                    {
                                        BalikOptions["wrap_back_count"] = Options.WrapBackCount;
                                    }   
                                    // HouseNumber feeds rec_house_number for sds, expedico,
                                    // zasilkovna, pbh and gls.
                                    if (!string.IsNullOrEmpty(Options.HouseNumber))
                                    {
                                        BalikOptions["rec_house_number"] = Options.HouseNumber;
                                    }    
                                    // Content is sent only when filled.
                                    if (!string.IsNullOrEmpty(Options.Content))
                                    {
                                        BalikOptions["content"] = Options.Content;
                                    }
                                    // Free-form additional services are joined with "+". A null or
                                    // empty list sends nothing.
                                    if (Options.AdditionalServices?.Count() > 0)
                                    {
                                        BalikOptions["services"] = string.Join("+", Options.AdditionalServices);
                                    } 
                                    // sds sends the same date and time set as raben.
                                    if (Options.PickupDate > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_date"] = Options.PickupDate.ToString("yyyy-MM-dd");
                                    }
                                    // Time of day only.
                                    if (Options.PickupTimeFrom > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_time_from"] = Options.PickupTimeFrom.ToString("HH:mm");
                                    }
                                    // Time of day only.
                                    if (Options.PickupTimeTo > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_time_to"] = Options.PickupTimeTo.ToString("HH:mm");
                                    }
                                    // Date only.
                                    if (Options.DeliveryDate > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_date"] = Options.DeliveryDate.ToString("yyyy-MM-dd");
                                    }
                                    // Time of day only.
                                    if (Options.DeliveryTimeFrom > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_time_from"] = Options.DeliveryTimeFrom.ToString("HH:mm");
                                    }
                                    // Time of day only.
                                    if (Options.DeliveryTimeTo > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_time_to"] = Options.DeliveryTimeTo.ToString("HH:mm");
                                    }
                                }
                                else if (ShipperCode.Equals("dbschenker") || ShipperCode.Equals("dsv"))
                                {
                                    // dbschenker and dsv share one block, so they always get the
                                    // same keys from the same options.
                                    if (!string.IsNullOrEmpty(Options.CountryReference))
                                    {
                                        BalikOptions["country_reference"] = Options.CountryReference;
                                    }
                                    // Shared country reference type.
                                    if (!string.IsNullOrEmpty(Options.CountryReferenceType))
                                    {
                                        BalikOptions["country_reference_type"] = Options.CountryReferenceType;
                                    }

                                    // Declarant data is sent only when DoJson returns something. A
                                    // declarant that yields null is skipped without an error.
                                    if (Options.ExportCustomsDeclarant != null)
                                    {
                                        // The "ecd" argument selects the form DoJson produces;
                                        // whatever it returns is stored as the value.
                                        var json = Options.ExportCustomsDeclarant.DoJson("ecd");
                                        if (json != null)
                                        {
                                            BalikOptions["export_customs_declarant"] = json;
                                        }
                                    }
                                    // Same pattern as the export declarant, with the "icd"
                                    // argument.
                                    if (Options.ImportCustomsDeclarant != null)
                                    {
                                        var json = Options.ImportCustomsDeclarant.DoJson("icd");
                                        if (json != null)
                                        {
                                            BalikOptions["import_customs_declarant"] = json;
                                        }
                                    }

                                    // Shared TermsOfTrade field.
                                    if (!string.IsNullOrEmpty(Options.TermsOfTrade))
                                    {
                                        BalikOptions["terms_of_trade"] = Options.TermsOfTrade;
                                    }
                                    // terms_of_trade_location is sent only for dbschenker and dsv.
                                    if (!string.IsNullOrEmpty(Options.TermsOfTradeLocation))
                                    {
                                        BalikOptions["terms_of_trade_location"] = Options.TermsOfTradeLocation;
                                    }
                                    // Content is sent only when filled.
                                    if (!string.IsNullOrEmpty(Options.Content))
                                    {
                                        BalikOptions["content"] = Options.Content;
                                    }
                                    // Same NoteDriver property as messenger and fofr.
                                    if (!string.IsNullOrEmpty(Options.NoteDriver))
                                    {
                                        BalikOptions["note_driver"] = Options.NoteDriver;
                                    }
                                    // Same date and time set as raben.
                                    if (Options.PickupDate > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_date"] = Options.PickupDate.ToString("yyyy-MM-dd");
                                    }
                                    // Time of day only.
                                    if (Options.PickupTimeFrom > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_time_from"] = Options.PickupTimeFrom.ToString("HH:mm");
                                    }
                                    // Time of day only.
                                    if (Options.PickupTimeTo > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_time_to"] = Options.PickupTimeTo.ToString("HH:mm");
                                    }
                                    // Date only.
                                    if (Options.DeliveryDate > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_date"] = Options.DeliveryDate.ToString("yyyy-MM-dd");
                                    }
                                    // Time of day only.
                                    if (Options.DeliveryTimeFrom > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_time_from"] = Options.DeliveryTimeFrom.ToString("HH:mm");
                                    }
                                    // Time of day only.
                                    if (Options.DeliveryTimeTo > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_time_to"] = Options.DeliveryTimeTo.ToString("HH:mm");
                                    }
                                    // Same SMSNotification property as geis.
                                    if (Options.SMSNotification)
                                    {
                                        BalikOptions["sms_notification"] = Functions.ConvertBoolToString(Options.SMSNotification);
                                    }
                                    // Same EmailNotification property as geis.
                                    if (Options.EmailNotification)
                                    {
                                        BalikOptions["email_notification"] = Functions.ConvertBoolToString(Options.EmailNotification);
                                    }
                                    // For these two carriers PhoneDeliveryNotification goes out as
                                    // phone_notification.
                                    if (Options.PhoneDeliveryNotification)
                                    {
                                        BalikOptions["phone_notification"] = Functions.ConvertBoolToString(Options.PhoneDeliveryNotification);
                                    } 
                                    // See the shared DelInsurance rule.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // The toptrans phone-order flag is reused here.
                                    if (Options.TT_PHONE_ORDER_NOTIFICATION)
                                    {
                                        BalikOptions["phone_order_notification"] = Functions.ConvertBoolToString(Options.TT_PHONE_ORDER_NOTIFICATION);
                                    }
                                    // float.MinValue means no temperature was entered, so 0
                                    // degrees is still sent as a real value.
                                    if (Options.TransformTempFrom > float.MinValue)
                                    {
                                        // Stored as a number, not text.
                                        BalikOptions["transform_temp_from"] = Options.TransformTempFrom;
                                    }
                                    if (Options.TransformTempTo > float.MinValue)
                                    {
                                        BalikOptions["transform_temp_to"] = Options.TransformTempTo;
                                    }
                                    // Same flag as dhlfreightec.
                                    if (Options.DeliveryManipulationLift)
                                    {
                                        BalikOptions["delivery_manipulation_lift"] = Functions.ConvertBoolToString(Options.DeliveryManipulationLift);
                                    }
                                    // Same flag as dhlfreightec.
                                    if (Options.PickupManipulationLift)
                                    {
                                        BalikOptions["pickup_manipulation_lift"] = Functions.ConvertBoolToString(Options.PickupManipulationLift);
                                    }
                                    // Joined as given, e.g. ["A", "B"] gives "A+B".
                                    if (Options.AdditionalServices?.Count() > 0)
                                    {
                                        BalikOptions["services"] = string.Join("+", Options.AdditionalServices);
                                    }
                                }
                                else if (ShipperCode.Equals("liftago"))
                                {
                                    // is_lockers is sent only for liftago.
                                    if (Options.IsLockers)
                                    {
                                        BalikOptions["is_lockers"] = Functions.ConvertBoolToString(Options.IsLockers);
                                    }
                                    // Same NoteDriver property as messenger.
                                    if (!string.IsNullOrEmpty(Options.NoteDriver))
                                    {
                                        BalikOptions["note_driver"] = Options.NoteDriver;
                                    }
                                    // Shared StreetAppend field.
                                    if (!string.IsNullOrEmpty(Options.StreetAppend))
                                    {
                                        BalikOptions["rec_street_append"] = Options.StreetAppend;
                                    }
                                    // liftago sends the same date and time set as raben.
                                    if (Options.PickupDate > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_date"] = Options.PickupDate.ToString("yyyy-MM-dd");
                                    }
                                    // Time of day only.
                                    if (Options.PickupTimeFrom > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_time_from"] = Options.PickupTimeFrom.ToString("HH:mm");
                                    }
                                    // Time of day only.
                                    if (Options.PickupTimeTo > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_time_to"] = Options.PickupTimeTo.ToString("HH:mm");
                                    }
                                    // Date only.
                                    if (Options.DeliveryDate > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_date"] = Options.DeliveryDate.ToString("yyyy-MM-dd");
                                    }
                                    // Time of day only.
                                    if (Options.DeliveryTimeFrom > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_time_from"] = Options.DeliveryTimeFrom.ToString("HH:mm");
                                    }
                                    // Time of day only.
                                    if (Options.DeliveryTimeTo > DateTime.MinValue)
                                    {
                                        BalikOptions["delivery_time_to"] = Options.DeliveryTimeTo.ToString("HH:mm");
                                    }
                                }
                                else if (ShipperCode.Equals("japo"))
                                {
                                    // Content is sent only when filled.
                                    if (!string.IsNullOrEmpty(Options.Content))
                                    {
                                        BalikOptions["content"] = Options.Content;
                                    }
                                    // Same SMSNotification property as geis.
                                    if (Options.SMSNotification)
                                    {
                                        BalikOptions["sms_notification"] = Functions.ConvertBoolToString(Options.SMSNotification);
                                    }
                                    // Same EmailNotification property as geis.
                                    if (Options.EmailNotification)
                                    {
                                        BalikOptions["email_notification"] = Functions.ConvertBoolToString(Options.EmailNotification);
                                    }
                                    // The zasilkovna-named property is reused for japo.
                                    if (Options.ZasilkovnaReturnFinalCarrierId)
                                    {
                                        BalikOptions["return_final_carrier_id"] = Functions.ConvertBoolToString(Options.ZasilkovnaReturnFinalCarrierId);
                                    }
                                    // Joined as given with "+".
                                    if (Options.AdditionalServices?.Count() > 0)
                                    {
                                        BalikOptions["services"] = string.Join("+", Options.AdditionalServices);
                                    } 
                                    // Serialized with the carrier code "japo".
                                    if (ListOfContentData?.Count() > 0)
                                    {
                                        BalikOptions["content_data"] = ContentData.MakeJsonFromContentData(ListOfContentData, "japo");
                                    }
                                }
                                else if (ShipperCode.Equals("magyarposta"))
                                {
                                    // Content is sent only when filled.
                                    if (!string.IsNullOrEmpty(Options.Content))
                                    {
                                        BalikOptions["content"] = Options.Content;
                                    }
                                    if (!string.IsNullOrEmpty(Options.ContentProductCode))
                                    {
                                        // The key is content_produce_code, as written; it differs
                                        // from the property name.
                                        BalikOptions["content_produce_code"] = Options.ContentProductCode;
                                    }
                                    // magyarposta sends the bank number without a bank code.
                                    if (!string.IsNullOrEmpty(Options.BankNumber))
                                    {
                                        BalikOptions["bank_account_number"] = Options.BankNumber;
                                    }
                                    // size is sent as text only for magyarposta.
                                    if (!string.IsNullOrEmpty(Options.Size))
                                    {
                                        BalikOptions["size"] = Options.Size;
                                    }
                                    // Sent as phone_notification.
                                    if (Options.PhoneDeliveryNotification)
                                    {
                                        BalikOptions["phone_notification"] = Functions.ConvertBoolToString(Options.PhoneDeliveryNotification);
                                    }
                                    // Same EmailNotification property as geis.
                                    if (Options.EmailNotification)
                                    {
                                        BalikOptions["email_notification"] = Functions.ConvertBoolToString(Options.EmailNotification);
                                    }
                                    // Pickup is sent as one value only when both date and start
                                    // time are set. The date part of PickupDate is combined with
                                    // the time of day of PickupTimeFrom, e.g. a pickup time of
                                    // 14:30 gives "... 14:30:00" on the chosen day.
                                    if (Options.PickupDate > DateTime.MinValue && Options.PickupTimeFrom > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_datetime"] = Options.PickupDate.Date.Add(Options.PickupTimeFrom.TimeOfDay).ToString("yyyy-MM-dd HH:mm:ss");
                                    }
                                    // A delivery date with no time is still sent.
                                    if (Options.DeliveryDate > DateTime.MinValue)
                                    {
                                        // The time part of DeliveryDate is dropped here.
                                        BalikOptions["delivery_date"] = Options.DeliveryDate.Date.ToString("yyyy-MM-dd");
                                    }
                                    // The delivery time goes out as the free text of
                                    // DeliveryTimeString, not as an HH:mm formatted time.
                                    if (!string.IsNullOrEmpty(Options.DeliveryTimeString))
                                    {
                                        BalikOptions["delivery_time"] = Options.DeliveryTimeString;
                                    }
                                    // Joined as given with "+".
                                    if (Options.AdditionalServices?.Count() > 0)
                                    {
                                        BalikOptions["services"] = string.Join("+", Options.AdditionalServices);
                                    } 
                                    // Serialized with the carrier code "magyarposta".
                                    if (ListOfContentData?.Count() > 0)
                                    {
                                        BalikOptions["content_data"] = ContentData.MakeJsonFromContentData(ListOfContentData, "magyarposta");
                                    }
                                }
                                else if (ShipperCode.Equals("qdl"))
                                {
                                    // qdl sends the bank number without a bank code.
                                    if (!string.IsNullOrEmpty(Options.BankNumber))
                                    {
                                        BalikOptions["bank_account_number"] = Options.BankNumber;
                                    }
                                    // Sent as phone_notification.
                                    if (Options.PhoneDeliveryNotification)
                                    {
                                        BalikOptions["phone_notification"] = Functions.ConvertBoolToString(Options.PhoneDeliveryNotification);
                                    }
                                    // Same SMSNotification property as geis.
                                    if (Options.SMSNotification)
                                    {
                                        BalikOptions["sms_notification"] = Functions.ConvertBoolToString(Options.SMSNotification);
                                    }
                                    // See the shared DelInsurance rule.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // Same PieceNumbers property as dhlfreightec.
                                    if (Options.PieceNumbers)
                                    {
                                        BalikOptions["get_piece_numbers"] = Functions.ConvertBoolToString(Options.PieceNumbers);
                                    }
                                    // Date only, no time keys for qdl.
                                    if (Options.PickupDate > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_date"] = Options.PickupDate.ToString("yyyy-MM-dd");
                                    }
                                }
                                else if (ShipperCode.Equals("inpost"))
                                {
                                    // inpost sends notification, insurance and vdl flags only.
                                    if (Options.EmailNotification)
                                    {
                                        BalikOptions["email_notification"] = Functions.ConvertBoolToString(Options.EmailNotification);
                                    }
                                    // Same SMSNotification property as geis.
                                    if (Options.SMSNotification)
                                    {
                                        BalikOptions["sms_notification"] = Functions.ConvertBoolToString(Options.SMSNotification);
                                    }
                                    // See the shared DelInsurance rule.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // Same TT_VDL_SERVICE flag as toptrans.
                                    if (Options.TT_VDL_SERVICE)
                                    {
                                        BalikOptions["vdl_service"] = Functions.ConvertBoolToString(Options.TT_VDL_SERVICE);
                                    }
                                }
                                else if (ShipperCode.Equals("expedico"))
                                {
                                    // Shared HouseNumber field.
                                    if (!string.IsNullOrEmpty(Options.HouseNumber))
                                    {
                                        BalikOptions["rec_house_number"] = Options.HouseNumber;
                                    }
                                    // Same EmailNotification property as geis.
                                    if (Options.EmailNotification)
                                    {
                                        BalikOptions["email_notification"] = Functions.ConvertBoolToString(Options.EmailNotification);
                                    }
                                    // Same SMSNotification property as geis.
                                    if (Options.SMSNotification)
                                    {
                                        BalikOptions["sms_notification"] = Functions.ConvertBoolToString(Options.SMSNotification);
                                    }
                                    // The zasilkovna-named property is reused for expedico.
                                    if (Options.ZasilkovnaReturnFinalCarrierId)
                                    {
                                        BalikOptions["return_final_carrier_id"] = Functions.ConvertBoolToString(Options.ZasilkovnaReturnFinalCarrierId);
                                    }
                                }
                                else if (ShipperCode.Equals("sameday"))
                                {
                                    // sameday gets only the region here; its reference was set
                                    // above with the 35-character limit.
                                    if (!string.IsNullOrEmpty(Options.Region))
                                    {
                                        BalikOptions["rec_region"] = Options.Region;
                                    }
                                }
                                else if (ShipperCode.Equals("onebyallegro"))
                                {
                                    // Content is sent only when filled.
                                    if (!string.IsNullOrEmpty(Options.Content))
                                    {
                                        BalikOptions["content"] = Options.Content;
                                    }
                                    // Shared RequireFullAge flag.
                                    if (Options.RequireFullAge)
                                    {
                                        BalikOptions["require_full_age"] = Functions.ConvertBoolToString(Options.RequireFullAge);
                                    }
                                    // Same PieceNumbers property as dhlfreightec.
                                    if (Options.PieceNumbers)
                                    {
                                        BalikOptions["get_piece_numbers"] = Functions.ConvertBoolToString(Options.PieceNumbers);
                                    }
                                    // Joined as given with "+".
                                    if (Options.AdditionalServices?.Count() > 0)
                                    {
                                        BalikOptions["services"] = string.Join("+", Options.AdditionalServices);
                                    } 
                                }
                                else if (ShipperCode.Equals("sp"))
                                {
                                    // See the shared DelInsurance rule.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // Same shared rec_contact source.
                                    if (!string.IsNullOrEmpty(Options.BalikovnaRecContact))
                                    {
                                        BalikOptions["rec_contact"] = Options.BalikovnaRecContact;
                                    }
                                    // sp takes its services from AdditionalServices.
                                    if (Options.AdditionalServices?.Count() > 0)
                                    {
                                        BalikOptions["services"] = string.Join("+", Options.AdditionalServices);
                                    }
                                }
                                else if (ShipperCode.Equals("dhlparcel"))
                                {
                                    // dhlparcel serializes content data first; nothing later in
                                    // the block replaces it.
                                    if (ListOfContentData?.Count() > 0)
                                    {
                                        BalikOptions["content_data"] = ContentData.MakeJsonFromContentData(ListOfContentData, "dhlparcel");
                                    }
                                    // See the shared DelInsurance rule.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // OverDimension feeds over_dimension here; toptrans reads
                                    // TT_OVER_DIMENSION for the same key.
                                    if (Options.OverDimension)
                                    {
                                        BalikOptions["over_dimension"] = Functions.ConvertBoolToString(Options.OverDimension);
                                    }
                                    // Shared StreetAppend field.
                                    if (!string.IsNullOrEmpty(Options.StreetAppend))
                                    {
                                        BalikOptions["rec_street_append"] = Options.StreetAppend;
                                    }
                                    // Five numeric codes in ascending order, e.g. flags 2 and 5
                                    // give "2+5".
                                    List<string> services = new List<string>();
                                    if (Options.DHLParcel1adhoc)
                                    {
                                        services.Add("1");
                                    }
                                    if (Options.DHLParcel2gogreen)
                                    {
                                        services.Add("2");
                                    }
                                    if (Options.DHLParcel3nosatdel)
                                    {
                                        services.Add("3");
                                    }
                                    if (Options.DHLParcel4nopod)
                                    {
                                        services.Add("4");
                                    }
                                    if (Options.DHLParcel5priority)
                                    {
                                        services.Add("5");
                                    }
                                    // An empty list writes no services key.
                                    if (services.Count > 0)
                                    {
                                        BalikOptions["services"] = string.Join("+", services);
                                    }
                                }
                                else if (ShipperCode.Equals("fedex"))
                                {
                                    // Shared Region field.
                                    if (!string.IsNullOrEmpty(Options.Region))
                                    {
                                        BalikOptions["rec_region"] = Options.Region;
                                    }
                                    // The MU step near the end can overwrite mu_type for an MU
                                    // service with MU data when fedex lists mu_type.
                                    if (!string.IsNullOrEmpty(Options.FedexMuType))
                                    {
                                        BalikOptions["mu_type"] = Options.FedexMuType;
                                    }
                                    // Shared TermsOfTrade field.
                                    if (!string.IsNullOrEmpty(Options.TermsOfTrade))
                                    {
                                        BalikOptions["terms_of_trade"] = Options.TermsOfTrade;
                                    }
                                    // Content is sent only when filled.
                                    if (!string.IsNullOrEmpty(Options.Content))
                                    {
                                        BalikOptions["content"] = Options.Content;
                                    }
                                    // Same EmailNotification property as geis.
                                    if (Options.EmailNotification)
                                    {
                                        BalikOptions["email_notification"] = Functions.ConvertBoolToString(Options.EmailNotification);
                                    }
                                    // Shared RequireFullAge flag.
                                    if (Options.RequireFullAge)
                                    {
                                        BalikOptions["require_full_age"] = Functions.ConvertBoolToString(Options.RequireFullAge);
                                    }
                                    // See the shared DelInsurance rule.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    if (!string.IsNullOrEmpty(Options.BankNumber))
                                    {
                                        // For fedex the bank number field carries the ex-works
                                        // account number.
                                        BalikOptions["del_exworks_account_number"] = Options.BankNumber;
                                    }
                                    // invoice_type is sent only for fedex.
                                    if (!string.IsNullOrEmpty(Options.InvoiceType))
                                    {
                                        BalikOptions["invoice_type"] = Options.InvoiceType;
                                    }
                                    // Shared StreetAppend field.
                                    if (!string.IsNullOrEmpty(Options.StreetAppend))
                                    {
                                        BalikOptions["rec_street_append"] = Options.StreetAppend;
                                    }
                                    // p_o_number is sent only for fedex.
                                    if (!string.IsNullOrEmpty(Options.PONr))
                                    {
                                        BalikOptions["p_o_number"] = Options.PONr;
                                    }
                                    // fedex sends InvoiceNumber as invoice_number; zasilkovna,
                                    // dhlde and dhl send it as content_invoice_number.
                                    if (!string.IsNullOrEmpty(Options.InvoiceNumber))
                                    {
                                        BalikOptions["invoice_number"] = Options.InvoiceNumber;
                                    }
                                    // rma_association is sent only for fedex.
                                    if (!string.IsNullOrEmpty(Options.RMA))
                                    {
                                        BalikOptions["rma_association"] = Options.RMA;
                                    }
                                    // account_number_duties is sent only for fedex.
                                    if (!string.IsNullOrEmpty(Options.AccountNumberDuties))
                                    {
                                        BalikOptions["account_number_duties"] = Options.AccountNumberDuties;
                                    }
                                    // For fedex the shipper account goes out as
                                    // account_number_shipping_charges; dhl sends the same property
                                    // as shipper_account_number.
                                    if (!string.IsNullOrEmpty(Options.ShipperAccountNumber))
                                    {
                                        BalikOptions["account_number_shipping_charges"] = Options.ShipperAccountNumber;
                                    }
                                    // The services text is used as given, as for raben.
                                    if (!string.IsNullOrEmpty(Options.Services))
                                    {
                                        BalikOptions["services"] = Options.Services;
                                    }
                                    // The neutral sender fields are sent only when Neutralize is
                                    // on. This differs from ups below, which sends them whenever
                                    // they are filled.
                                    if (Options.Neutralize)
                                    {
                                        // With Neutralize off, filled neutral fields are ignored
                                        // for fedex.
                                        BalikOptions["neutralize"] = Functions.ConvertBoolToString(Options.Neutralize);
                                        if (!string.IsNullOrEmpty(Options.NeutralizeName))
                                        {
                                            BalikOptions["neutralize_name"] = Options.NeutralizeName;
                                        }
                                        if (!string.IsNullOrEmpty(Options.NeutralizeFirm))
                                        {
                                            // fedex sends the firm as neutralize_company; ups
                                            // sends the same field as neutralize_firm.
                                            BalikOptions["neutralize_company"] = Options.NeutralizeFirm;
                                        }
                                        if (!string.IsNullOrEmpty(Options.NeutralizeStreet))
                                        {
                                            BalikOptions["neutralize_street"] = Options.NeutralizeStreet;
                                        }
                                        if (!string.IsNullOrEmpty(Options.NeutralizeCity))
                                        {
                                            BalikOptions["neutralize_city"] = Options.NeutralizeCity;
                                        }
                                        if (!string.IsNullOrEmpty(Options.NeutralizeZip))
                                        {
                                            BalikOptions["neutralize_zip"] = Options.NeutralizeZip;
                                        }
                                        if (!string.IsNullOrEmpty(Options.NeutralizeCountry))
                                        {
                                            BalikOptions["neutralize_country"] = Options.NeutralizeCountry;
                                        }
                                        if (!string.IsNullOrEmpty(Options.NeutralizeRegion))
                                        {
                                            // The region goes out as neutralize_state for fedex
                                            // and as neutralize_region for ups.
                                            BalikOptions["neutralize_state"] = Options.NeutralizeRegion;
                                        }
                                        if (!string.IsNullOrEmpty(Options.NeutralizePhone))
                                        {
                                            BalikOptions["neutralize_phone"] = Options.NeutralizePhone;
                                        }
                                        if (!string.IsNullOrEmpty(Options.NeutralizeEmail))
                                        {
                                            BalikOptions["neutralize_email"] = Options.NeutralizeEmail;
                                        }
                                        if (!string.IsNullOrEmpty(Options.NeutralizeAccountNumber))
                                        {
                                            BalikOptions["neutralize_account_number"] = Options.NeutralizeAccountNumber;
                                        }
                                        // The tax id object is built from whichever of its two
                                        // parts is filled, and the empty part is left out.
                                        if (!string.IsNullOrEmpty(Options.NeutralizeTinNumber) || !string.IsNullOrEmpty(Options.NeutralizeTinType))
                                        {
                                            // The JObject is stored directly, so this value is an
                                            // object, not a string.
                                            var tin = new JObject();
                                            if (!string.IsNullOrEmpty(Options.NeutralizeTinNumber))
                                            {
                                                tin["tin_number"] = Options.NeutralizeTinNumber;
                                            }
                                            if (!string.IsNullOrEmpty(Options.NeutralizeTinType))
                                            {
                                                tin["tin_type"] = Options.NeutralizeTinType;
                                            }

                                            // Set only when at least one part is filled, so the
                                            // object never ends up empty.
                                            BalikOptions["neutralize_tin"] = tin; 
                                        }
                                    }
                                    // declaration_reason_for_export is sent only for fedex.
                                    if (!string.IsNullOrEmpty(Options.DeclarationReasonForExport))
                                    {
                                        BalikOptions["declaration_reason_for_export"] = Options.DeclarationReasonForExport;
                                    }
                                    if (!string.IsNullOrEmpty(Options.DeclarationStatement))
                                    {
                                        BalikOptions["declaration_statement"] = Options.DeclarationStatement;
                                    }
                                    if (!string.IsNullOrEmpty(Options.SpecialInstructions))
                                    {
                                        BalikOptions["special_instructions"] = Options.SpecialInstructions;
                                    }
                                    // Same missing-file rule and message as for dpd.
                                    if (!string.IsNullOrEmpty(Options.InvoicePdf))
                                    {
                                        if (System.IO.File.Exists(Options.InvoicePdf))
                                        {
                                            BalikOptions["invoice_pdf"] = Convert.ToBase64String(System.IO.File.ReadAllBytes(Options.InvoicePdf));
                                        }
                                        else throw new Exception("Máte vybranou fakturu pro celní účely, ale PDF faktura '" + Options.InvoicePdf + "' neexistuje.");
                                    }
                                    // Serialized with the carrier code "fedex".
                                    if (ListOfContentData?.Count() > 0)
                                    {
                                        BalikOptions["content_data"] = ContentData.MakeJsonFromContentData(ListOfContentData, "fedex");
                                    }
                                    // rec_residential is sent only for fedex.
                                    if (Options.RecResidential)
                                    {
                                        BalikOptions["rec_residential"] = Functions.ConvertBoolToString(Options.RecResidential);
                                    }
                                    // generate_invoice is also sent for dhl from the same
                                    // property.
                                    if (Options.GenerateInvoice)
                                    {
                                        BalikOptions["generate_invoice"] = Functions.ConvertBoolToString(Options.GenerateInvoice);
                                    }
                                    // Battery data is sent only when the carrier lists
                                    // battery_data and DoJson returns something.
                                    if (Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("battery_data") && Options.FedexBaterie != null)
                                    {
                                        var json = Options.FedexBaterie.DoJson();
                                        if (json != null)
                                        {
                                            BalikOptions["battery_data"] = json;
                                        } 
                                    }

                                } 
                                else if (ShipperCode.Equals("ups"))
                                {
                                    // For ups the branch id comes from the DHLDE field and
                                    // overwrites any branch_id set earlier from BranchId.
                                    if (!string.IsNullOrEmpty(Options.DHLDEBranchId))
                                    {
                                        BalikOptions["branch_id"] = Options.DHLDEBranchId;
                                    }
                                    // neutralize itself is sent only when the flag is on.
                                    if (Options.Neutralize)
                                    {
                                        BalikOptions["neutralize"] = Functions.ConvertBoolToString(Options.Neutralize);
                                    }
                                    if (!string.IsNullOrEmpty(Options.NeutralizeFirm))
                                    {
                                        // The firm goes out under neutralize_firm for ups.
                                        BalikOptions["neutralize_firm"] = Options.NeutralizeFirm;
                                    }
                                    if (!string.IsNullOrEmpty(Options.NeutralizeName))
                                    {
                                        BalikOptions["neutralize_name"] = Options.NeutralizeName;
                                    }
                                    if (!string.IsNullOrEmpty(Options.NeutralizeStreet))
                                    {
                                        BalikOptions["neutralize_street"] = Options.NeutralizeStreet;
                                    }
                                    if (!string.IsNullOrEmpty(Options.NeutralizeCity))
                                    {
                                        BalikOptions["neutralize_city"] = Options.NeutralizeCity;
                                    }
                                    if (!string.IsNullOrEmpty(Options.NeutralizeZip))
                                    {
                                        BalikOptions["neutralize_zip"] = Options.NeutralizeZip;
                                    }
                                    if (!string.IsNullOrEmpty(Options.NeutralizeCountry))
                                    {
                                        BalikOptions["neutralize_country"] = Options.NeutralizeCountry;
                                    }
                                    if (!string.IsNullOrEmpty(Options.NeutralizePhone))
                                    {
                                        BalikOptions["neutralize_phone"] = Options.NeutralizePhone;
                                    }
                                    if (!string.IsNullOrEmpty(Options.NeutralizeEmail))
                                    {
                                        BalikOptions["neutralize_email"] = Options.NeutralizeEmail;
                                    }
                                    if (!string.IsNullOrEmpty(Options.NeutralizeRegion))
                                    {
                                        // ups uses neutralize_region here.
                                        BalikOptions["neutralize_region"] = Options.NeutralizeRegion;
                                    }
                                    if (!string.IsNullOrEmpty(Options.NeutralizeAccountNumber))
                                    {
                                        BalikOptions["neutralize_account_number"] = Options.NeutralizeAccountNumber;
                                    }
                                    // Shared StreetAppend field.
                                    if (!string.IsNullOrEmpty(Options.StreetAppend))
                                    {
                                        BalikOptions["rec_street_append"] = Options.StreetAppend;
                                    }
                                    // The text value wins over the boolean flag. The flag is used
                                    // only when the text is empty.
                                    if (!string.IsNullOrEmpty(Options.UPSRequireFullAge))
                                    {
                                        BalikOptions["require_full_age"] = Options.UPSRequireFullAge;
                                    }
                                    else if (Options.RequireFullAge)
                                    {
                                        BalikOptions["require_full_age"] = Functions.ConvertBoolToString(Options.RequireFullAge);
                                    }
                                    // ups reads UPSRegion for rec_region; the shared Region
                                    // property is not used.
                                    if (!string.IsNullOrEmpty(Options.UPSRegion))
                                    {
                                        BalikOptions["rec_region"] = Options.UPSRegion;
                                    }
                                    // See the shared DelInsurance rule.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // The MU step near the end may overwrite this mu_type.
                                    if (!string.IsNullOrEmpty(Options.UPSMuType))
                                    {
                                        BalikOptions["mu_type"] = Options.UPSMuType;
                                    }
                                    // Content is sent only when filled.
                                    if (!string.IsNullOrEmpty(Options.Content))
                                    {
                                        BalikOptions["content"] = Options.Content;
                                    }
                                    // For ups, del_exworks is the text of UPSDelExworks, not a
                                    // converted flag.
                                    if (!string.IsNullOrEmpty(Options.UPSDelExworks))
                                    {
                                        BalikOptions["del_exworks"] = Options.UPSDelExworks;
                                    }      
                                    // UPSDelExworksAccountNumber also feeds the same key for tnt
                                    // and dhl.
                                    if (!string.IsNullOrEmpty(Options.UPSDelExworksAccountNumber))
                                    {
                                        BalikOptions["del_exworks_account_number"] = Options.UPSDelExworksAccountNumber;
                                    }
                                    // DelExworksCountryCode is read only in this block.
                                    if (!string.IsNullOrEmpty(Options.DelExworksCountryCode))
                                    {
                                        BalikOptions["del_exworks_country_code"] = Options.DelExworksCountryCode;
                                    }
                                    // del_exworks_zip is sent only for ups.
                                    if (!string.IsNullOrEmpty(Options.UPSDelExworksZip))
                                    {
                                        BalikOptions["del_exworks_zip"] = Options.UPSDelExworksZip;
                                    }
                                    // Shared TermsOfTrade field.
                                    if (!string.IsNullOrEmpty(Options.TermsOfTrade))
                                    {
                                        BalikOptions["terms_of_trade"] = Options.TermsOfTrade;
                                    }
                                    // ups reads its own email flag, UPSEmailNotification.
                                    if (Options.UPSEmailNotification)
                                    {
                                        BalikOptions["email_notification"] = Functions.ConvertBoolToString(Options.UPSEmailNotification);
                                    }
                                    // Same missing-file rule as for dpd.
                                    if (!string.IsNullOrEmpty(Options.InvoicePdf))
                                    {
                                        if (System.IO.File.Exists(Options.InvoicePdf))
                                        {
                                            BalikOptions["invoice_pdf"] = Convert.ToBase64String(System.IO.File.ReadAllBytes(Options.InvoicePdf));
                                        }
                                        else throw new Exception("Máte vybranou fakturu pro celní účely, ale PDF faktura '" + Options.InvoicePdf + "' neexistuje.");
                                    }
                                    // Serialized with the carrier code "ups".
                                    if (ListOfContentData?.Count() > 0)
                                    {
                                        BalikOptions["content_data"] = ContentData.MakeJsonFromContentData(ListOfContentData, "ups");
                                    }
                                    // content_package is sent only for ups.
                                    if (!string.IsNullOrEmpty(Options.ContentPackage))
                                    {
                                        BalikOptions["content_package"] = Options.ContentPackage;
                                    }
                                }
                                else if (ShipperCode.Equals("zasilkovna"))
                                {
                                    // Same shared rec_contact source.
                                    if (!string.IsNullOrEmpty(Options.BalikovnaRecContact))
                                    {
                                        BalikOptions["rec_contact"] = Options.BalikovnaRecContact;
                                    }
                                    // See the shared DelInsurance rule.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    if (Options.ZasilkovnaConsignPassword)
                                    {
                                        BalikOptions["consign_password"] = Functions.ConvertBoolToString(true);
                                    }
                                    // delivery_costs is text; 0 or less sends nothing.
                                    if (Options.ZasilkovnaDeliveryCosts > 0)
                                    {
                                        BalikOptions["delivery_costs"] = Options.ZasilkovnaDeliveryCosts.ToString();
                                    }  
                                    // ZasilkovnaRequireFullAge is zasilkovna's own age flag.
                                    if (Options.ZasilkovnaRequireFullAge)
                                    {
                                        BalikOptions["require_full_age"] = Functions.ConvertBoolToString(Options.ZasilkovnaRequireFullAge);
                                    }
                                    // zasilkovna reads its own region property.
                                    if (!string.IsNullOrEmpty(Options.ZasilkovnaRegion))
                                    {
                                        BalikOptions["rec_region"] = Options.ZasilkovnaRegion;
                                    }
                                    if (Options.TaxSubject)
                                    {
                                        // tax_country is sent only together with tax_subject.
                                        BalikOptions["tax_subject"] = Functions.ConvertBoolToString(Options.TaxSubject);
                                        if (!string.IsNullOrEmpty(Options.TaxCountry))
                                        {
                                            BalikOptions["tax_country"] = Options.TaxCountry;
                                        } 
                                    }
                                    // The same property is also handed to AddAsync further down.
                                    if (Options.ZasilkovnaReturnFinalCarrierId)
                                    {
                                        BalikOptions["return_final_carrier_id"] = Functions.ConvertBoolToString(Options.ZasilkovnaReturnFinalCarrierId);
                                    }
                                    // Shared HouseNumber field.
                                    if (!string.IsNullOrEmpty(Options.HouseNumber))
                                    {
                                        BalikOptions["rec_house_number"] = Options.HouseNumber;
                                    }
                                    // Date only.
                                    if (Options.ContentIssueDate > DateTime.MinValue)
                                    {
                                        BalikOptions["content_issue_date"] = Options.ContentIssueDate.ToString("yyyy-MM-dd");
                                    }
                                    // Mapped to content_invoice_number, as for dhlde and dhl.
                                    if (!string.IsNullOrEmpty(Options.InvoiceNumber))
                                    {
                                        BalikOptions["content_invoice_number"] = Options.InvoiceNumber;
                                    }
                                    // content_ead is sent only for zasilkovna.
                                    if (!string.IsNullOrEmpty(Options.ContentEad))
                                    {
                                        BalikOptions["content_ead"] = Options.ContentEad;
                                    }
                                    // content_mrn is sent only for zasilkovna.
                                    if (!string.IsNullOrEmpty(Options.ContentMrn))
                                    {
                                        BalikOptions["content_mrn"] = Options.ContentMrn;
                                    }
                                    // zasilkovna uses its own wording for the missing-invoice
                                    // message, but the same abort rule.
                                    if (!string.IsNullOrEmpty(Options.InvoicePdf))
                                    {
                                        if (System.IO.File.Exists(Options.InvoicePdf))
                                        {
                                            BalikOptions["invoice_pdf"] = Convert.ToBase64String(System.IO.File.ReadAllBytes(Options.InvoicePdf));
                                        }
                                        else throw new Exception("Máte vybranou fakturu v PDF, ale PDF soubor '" + Options.InvoicePdf + "' neexistuje.");
                                    }
                                    // The EAD file follows the same rule as the invoice: chosen
                                    // but missing aborts the label.
                                    if (!string.IsNullOrEmpty(Options.EadPdf))
                                    {
                                        if (System.IO.File.Exists(Options.EadPdf))
                                        {
                                            BalikOptions["ead_pdf"] = Convert.ToBase64String(System.IO.File.ReadAllBytes(Options.EadPdf));
                                        }
                                        else throw new Exception("Máte vybraný dokument EAD v PDF, ale PDF soubor '" + Options.EadPdf + "' neexistuje.");
                                    }
                                    // Only for the B2A flow are email notification and the service
                                    // override applied.
                                    if (IsB2ALabel)
                                    {
                                        // Outside B2A, zasilkovna sends no email_notification even
                                        // when EmailNotification is on.
                                        if (Options.EmailNotification)
                                        {
                                            BalikOptions["email_notification"] = Functions.ConvertBoolToString(Options.EmailNotification);
                                        }

                                        // An empty Services text leaves ShipperService as it was.
                                        if (!string.IsNullOrEmpty(Options.Services))
                                        {
                                            // This changes the record's ShipperService. It must
                                            // happen before the Service call further down, which
                                            // reads ShipperService.
                                            ShipperService = Options.Services;
                                        }
                                    }
                                    // Serialized with the carrier code "zasilkovna".
                                    if (ListOfContentData?.Count() > 0)
                                    {
                                        BalikOptions["content_data"] = ContentData.MakeJsonFromContentData(ListOfContentData, "zasilkovna");
                                    }
                                }
                                else if (ShipperCode.Equals("spring"))
                                {
                                    // Shared TermsOfTrade field.
                                    if (!string.IsNullOrEmpty(Options.TermsOfTrade))
                                    {
                                        BalikOptions["terms_of_trade"] = Options.TermsOfTrade;
                                    }
                                    // The zasilkovna-named property is reused for spring.
                                    if (Options.ZasilkovnaReturnFinalCarrierId)
                                    {
                                        BalikOptions["return_final_carrier_id"] = Functions.ConvertBoolToString(Options.ZasilkovnaReturnFinalCarrierId);
                                    }
                                    // Content is sent only when filled.
                                    if (!string.IsNullOrEmpty(Options.Content))
                                    {
                                        BalikOptions["content"] = Options.Content;
                                    }
                                    // shipper_vat is sent only for spring.
                                    if (!string.IsNullOrEmpty(Options.ShipperVat))
                                    {
                                        BalikOptions["shipper_vat"] = Options.ShipperVat;
                                    }
                                    // The three EORI fields are checked one by one and can all be
                                    // sent.
                                    if (!string.IsNullOrEmpty(Options.Eori))
                                    {
                                        BalikOptions["eori"] = Options.Eori;
                                    }
                                    // See the EORI note above.
                                    if (!string.IsNullOrEmpty(Options.EuEori))
                                    {
                                        BalikOptions["eu_eori"] = Options.EuEori;
                                    }
                                    // See the EORI note above.
                                    if (!string.IsNullOrEmpty(Options.GbEori))
                                    {
                                        BalikOptions["gb_eori"] = Options.GbEori;
                                    }
                                    // Shares ZasilkovnaDeliveryCosts with zasilkovna.
                                    if (Options.ZasilkovnaDeliveryCosts > 0)
                                    {
                                        BalikOptions["delivery_costs"] = Options.ZasilkovnaDeliveryCosts.ToString();
                                    }
                                    // Serialized with the carrier code "spring".
                                    if (ListOfContentData?.Count() > 0)
                                    {
                                        BalikOptions["content_data"] = ContentData.MakeJsonFromContentData(ListOfContentData, "spring");
                                    }
                                }
                                else if (ShipperCode.Equals("pbh"))
                                {
                                    // See the shared DelInsurance rule.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // Shared HouseNumber field.
                                    if (!string.IsNullOrEmpty(Options.HouseNumber))
                                    {
                                        BalikOptions["rec_house_number"] = Options.HouseNumber;
                                    }
                                    // Serialized with the carrier code "pbh".
                                    if (ListOfContentData?.Count() > 0)
                                    {
                                        BalikOptions["content_data"] = ContentData.MakeJsonFromContentData(ListOfContentData, "pbh");
                                    }
                                }
                                else if (ShipperCode.Equals("sps"))
                                {
                                    // sps reads only its own SPS-prefixed properties.
                                    if (Options.SPSDelExworks)
                                    {
                                        BalikOptions["del_exworks"] = Functions.ConvertBoolToString(Options.SPSDelExworks);
                                    }
                                    // Sent only for B2A labels; a normal label never carries this
                                    // insurance flag.
                                    if (Options.SPSDelInsurance && IsB2ALabel) // Toto se musí plnit, jen u b2a
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.SPSDelInsurance);
                                    }
                                    // SPS email flag, separate from EmailNotification.
                                    if (Options.SPSEmailNotification)
                                    {
                                        BalikOptions["email_notification"] = Functions.ConvertBoolToString(Options.SPSEmailNotification);
                                    }
                                    // SPS phone flag, separate from the shared phone properties.
                                    if (Options.SPSPhoneNotification)
                                    {
                                        BalikOptions["phone_notification"] = Functions.ConvertBoolToString(Options.SPSPhoneNotification);
                                    }
                                    // sps sends sat_delivery only when on, unlike ppl's listed
                                    // services.
                                    if (Options.SPSSatDelivery)
                                    {
                                        BalikOptions["sat_delivery"] = Functions.ConvertBoolToString(Options.SPSSatDelivery);
                                    }
                                    // SPS SMS flag, separate from SMSNotification.
                                    if (Options.SPSSmsNotification)
                                    {
                                        BalikOptions["sms_notification"] = Functions.ConvertBoolToString(Options.SPSSmsNotification);
                                    }
                                }
                                else if (ShipperCode.Equals("tnt"))
                                {
                                    // Date only, no time keys for tnt.
                                    if (Options.PickupDate > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_date"] = Options.PickupDate.ToString("yyyy-MM-dd");
                                    }
                                    // The UPS-named account number is reused for tnt.
                                    if (!string.IsNullOrEmpty(Options.UPSDelExworksAccountNumber))
                                    {
                                        BalikOptions["del_exworks_account_number"] = Options.UPSDelExworksAccountNumber;
                                    }
                                    // tnt reads its own TNTRegion property.
                                    if (!string.IsNullOrEmpty(Options.TNTRegion))
                                    {
                                        BalikOptions["rec_region"] = Options.TNTRegion;
                                    }
                                    // Content is sent only when filled.
                                    if (!string.IsNullOrEmpty(Options.Content))
                                    {
                                        BalikOptions["content"] = Options.Content;
                                    }
                                    // See the shared DelInsurance rule.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // One flag only, so the value is "PR" or no key.
                                    List<string> services = new List<string>();
                                    if (Options.TNTServicePR)
                                    {
                                        services.Add("PR");
                                    }
                                    if (services.Count() > 0)
                                    {
                                        BalikOptions["services"] = string.Join("+", services);
                                    } 
                                    // Serialized with the carrier code "tnt".
                                    if (ListOfContentData?.Count() > 0)
                                    {
                                        BalikOptions["content_data"] = ContentData.MakeJsonFromContentData(ListOfContentData, "tnt");
                                    }
                                }
                                else if (ShipperCode.Equals("dhlde"))
                                {
                                    // Mapped to content_invoice_number.
                                    if (!string.IsNullOrEmpty(Options.InvoiceNumber))
                                    {
                                        BalikOptions["content_invoice_number"] = Options.InvoiceNumber;
                                    }
                                    // Sent as a number, not text.
                                    if (Options.AdditionalFee > 0)
                                    {
                                        BalikOptions["content_additional_fee"] = Options.AdditionalFee;
                                    }
                                    // The fee currency is sent even when AdditionalFee is 0; the
                                    // two are independent.
                                    if (!string.IsNullOrEmpty(Options.AdditionalFeeCurrency))
                                    {
                                        BalikOptions["content_additional_fee_currency"] = Options.AdditionalFeeCurrency;
                                    }
                                    // content_place_of_commital is sent only for dhlde.
                                    if (!string.IsNullOrEmpty(Options.ContentPlaceOfCommital))
                                    {
                                        BalikOptions["content_place_of_commital"] = Options.ContentPlaceOfCommital;
                                    }
                                    // A chosen but missing declaration file aborts the label.
                                    if (!string.IsNullOrEmpty(Options.DCLPdf))
                                    {
                                        if (System.IO.File.Exists(Options.DCLPdf))
                                        {
                                            BalikOptions["dcl_pdf"] = Convert.ToBase64String(System.IO.File.ReadAllBytes(Options.DCLPdf));
                                        }
                                        else throw new Exception("Celní prohlášení '" + Options.DCLPdf + "' neexistuje.");
                                    }
                                    // Replaces any branch_id the generic branch block wrote from
                                    // BranchId.
                                    if (!string.IsNullOrEmpty(Options.DHLDEBranchId))
                                    {
                                        BalikOptions["branch_id"] = Options.DHLDEBranchId;
                                    }
                                    // branch_type is sent only for dhlde.
                                    if (!string.IsNullOrEmpty(Options.DHLDEBranchType))
                                    {
                                        BalikOptions["branch_type"] = Options.DHLDEBranchType;
                                    }
                                    // Same RecId property as ppl.
                                    if (!string.IsNullOrEmpty(Options.RecId))
                                    {
                                        BalikOptions["rec_id"] = Options.RecId;
                                    }
                                    // Under the shared age flag, dhlde can send both a date and a
                                    // minimum age.
                                    if (Options.RequireFullAge)
                                    {
                                        BalikOptions["require_full_age"] = Functions.ConvertBoolToString(Options.RequireFullAge);
                                        // FullAgeData is the dhlde date; cp and balikovna use
                                        // CPAgeDate instead.
                                        if (Options.FullAgeData > DateTime.MinValue)
                                        {
                                            BalikOptions["full_age_data"] = Options.FullAgeData.ToString("yyyy-MM-dd");
                                        }
                                        // Reuses the PPL minimum-age property.
                                        if (Options.PPLFullAgeMinimum > 0)
                                        {
                                            BalikOptions["full_age_minimum"] = Options.PPLFullAgeMinimum.ToString();
                                        }
                                    }
                                    // Same EmailNotification property as geis.
                                    if (Options.EmailNotification)
                                    {
                                        BalikOptions["email_notification"] = Functions.ConvertBoolToString(Options.EmailNotification);
                                    }
                                    // Same DelExworks flag as ppl.
                                    if (Options.DelExworks)
                                    {
                                        BalikOptions["del_exworks"] = Functions.ConvertBoolToString(Options.DelExworks);
                                    }
                                    // Shared StreetAppend field.
                                    if (!string.IsNullOrEmpty(Options.StreetAppend))
                                    {
                                        BalikOptions["rec_street_append"] = Options.StreetAppend;
                                    }
                                    // Shared TermsOfTrade field.
                                    if (!string.IsNullOrEmpty(Options.TermsOfTrade))
                                    {
                                        BalikOptions["terms_of_trade"] = Options.TermsOfTrade;
                                    }
                                    // The type is sent whenever it is filled; only its description
                                    // depends on the value.
                                    if (!string.IsNullOrEmpty(Options.ContentType))
                                    {
                                        BalikOptions["content_type"] = Options.ContentType;
                                        // The description is sent only for content type "OTHER".
                                        if (Options.ContentType == "OTHER" && !string.IsNullOrEmpty(Options.ContentTypeDesc))
                                        {
                                            BalikOptions["content_type_description"] = Options.ContentTypeDesc;
                                        }
                                    }
                                    // See the shared DelInsurance rule.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // Seven numeric codes in ascending order, e.g. services 1 and
                                    // 3 give "1+3".
                                    List<string> services = new List<string>();
                                    if (Options.DHLDEService1)
                                    {
                                        services.Add("1");
                                    }
                                    if (Options.DHLDEService2)
                                    {
                                        services.Add("2");
                                    }
                                    if (Options.DHLDEService3)
                                    {
                                        services.Add("3");
                                        // The routing email goes out only together with service 3.
                                        if (!string.IsNullOrEmpty(Options.RoutingMail))
                                        {
                                            BalikOptions["outlet_routing_email"] = Options.RoutingMail;
                                        }
                                    }
                                    if (Options.DHLDEService4)
                                    {
                                        services.Add("4");
                                    }
                                    if (Options.DHLDEService5)
                                    {
                                        services.Add("5");
                                    }
                                    if (Options.DHLDEService6)
                                    {
                                        services.Add("6");
                                    }
                                    if (Options.DHLDEService7)
                                    {
                                        services.Add("7");
                                    }
                                    // An empty list writes no services key.
                                    if (services.Count() > 0)
                                    {
                                        BalikOptions["services"] = string.Join("+", services);
                                    } 
                                    // Serialized with the carrier code "dhlde".
                                    if (ListOfContentData?.Count() > 0)
                                    {
                                        BalikOptions["content_data"] = ContentData.MakeJsonFromContentData(ListOfContentData, "dhlde");
                                    }
                                }
                                else if (ShipperCode.Equals("dhl"))
                                {
                                    // Same shared rec_contact source.
                                    if (!string.IsNullOrEmpty(Options.BalikovnaRecContact))
                                    {
                                        BalikOptions["rec_contact"] = Options.BalikovnaRecContact;
                                    }
                                    // dhl reads its own DHLRegion property.
                                    if (!string.IsNullOrEmpty(Options.DHLRegion))
                                    {
                                        BalikOptions["rec_region"] = Options.DHLRegion;
                                    }
                                    // Mapped to shipper_account_number for dhl.
                                    if (!string.IsNullOrEmpty(Options.ShipperAccountNumber))
                                    {
                                        BalikOptions["shipper_account_number"] = Options.ShipperAccountNumber;
                                    }
                                    // dhl reads DHLInsurance; the shared DelInsurance flag is not
                                    // read for dhl.
                                    if (Options.DHLInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DHLInsurance);
                                    }
                                    // Content is always set for dhl, even when empty or null,
                                    // unlike the other carriers.
                                    BalikOptions["content"] = Options.Content;

                                    // dhl reads DHLTermsOfTrade, not the shared TermsOfTrade.
                                    if (!string.IsNullOrEmpty(Options.DHLTermsOfTrade))
                                    {
                                        BalikOptions["terms_of_trade"] = Options.DHLTermsOfTrade;
                                    }

                                    // Same DelExworks flag as ppl.
                                    if (Options.DelExworks)
                                    {
                                        BalikOptions["del_exworks"] = Functions.ConvertBoolToString(Options.DelExworks);
                                    }
                                    // The UPS-named account number is reused for dhl.
                                    if (!string.IsNullOrEmpty(Options.UPSDelExworksAccountNumber))
                                    {
                                        BalikOptions["del_exworks_account_number"] = Options.UPSDelExworksAccountNumber;
                                    }
                                    // swap_option is sent only for dhl.
                                    if (!string.IsNullOrEmpty(Options.DHLSwapIdOption))
                                    {
                                        BalikOptions["swap_option"] = Options.DHLSwapIdOption;
                                    }
                                    // Date only.
                                    if (Options.ContentIssueDate > DateTime.MinValue)
                                    {
                                        BalikOptions["content_issue_date"] = Options.ContentIssueDate.ToString("yyyy-MM-dd");
                                    }
                                    // Mapped to content_invoice_number, as for zasilkovna.
                                    if (!string.IsNullOrEmpty(Options.InvoiceNumber))
                                    {
                                        BalikOptions["content_invoice_number"] = Options.InvoiceNumber;
                                    }
                                    // Same PieceNumbers property as dhlfreightec.
                                    if (Options.PieceNumbers)
                                    {
                                        BalikOptions["get_piece_numbers"] = Functions.ConvertBoolToString(Options.PieceNumbers);
                                    }
                                    // Same GenerateInvoice flag as fedex.
                                    if (Options.GenerateInvoice)
                                    {
                                        BalikOptions["generate_invoice"] = Functions.ConvertBoolToString(Options.GenerateInvoice);
                                    }
                                    // For dhl only the neutralize flag is sent, with no neutral
                                    // address fields.
                                    if (Options.Neutralize)
                                    {
                                        BalikOptions["neutralize"] = Functions.ConvertBoolToString(Options.Neutralize);
                                    }
                                    // direct_signature is sent only for dhl.
                                    if (Options.DirectSignature)
                                    {
                                        BalikOptions["direct_signature"] = Functions.ConvertBoolToString(Options.DirectSignature);
                                    }
                                    // Codes go in the fixed order DD, HN, HB, HD, HV, HM, HW, WY,
                                    // e.g. HN and WY give "HN+WY".
                                    List<string> services = new List<string>();
                                    if (Options.DHLServiceDD)
                                    {
                                        services.Add("DD");
                                    }
                                    if (Options.DHLServiceHN)
                                    {
                                        services.Add("HN");
                                    } 

                                    if (Options.DHLServiceHB)
                                    {
                                        services.Add("HB");
                                    }
                                    if (Options.DHLServiceHD)
                                    {
                                        services.Add("HD");
                                    }
                                    if (Options.DHLServiceHV)
                                    {
                                        services.Add("HV");
                                    }
                                    if (Options.DHLServiceHM)
                                    {
                                        services.Add("HM");
                                    }
                                    if (Options.DHLServiceHW)
                                    {
                                        services.Add("HW");
                                    }
                                    // WY needs an existing invoice PDF. Having no file selected,
                                    // or a path that no longer exists, both abort the label.
                                    if (Options.DHLServiceWY)
                                    {
                                        // WY is added before its file check, but a failed check
                                        // throws, so the WY code never goes out without the
                                        // invoice.
                                        services.Add("WY");
                                        if (!string.IsNullOrEmpty(Options.DHLInvoicePdf))
                                        {
                                            if (System.IO.File.Exists(Options.DHLInvoicePdf))
                                            {
                                                BalikOptions["invoice_pdf"] = Convert.ToBase64String(System.IO.File.ReadAllBytes(Options.DHLInvoicePdf));
                                            }
                                            else throw new Exception("Máte vybranou doplňkovou službu WY – Paperless trade, ale PDF faktura '" + Options.DHLInvoicePdf + "' neexistuje.");
                                        }
                                        else throw new Exception("Máte vybranou doplňkovou službu WY – Paperless trade, ale nemáte vybranou fakturu v PDF.");
                                    }
                                    // Separate from WY: a chosen but missing DCL file aborts the
                                    // label on its own.
                                    if (!string.IsNullOrEmpty(Options.DCLPdf))
                                    {
                                        if (System.IO.File.Exists(Options.DCLPdf))
                                        {
                                            BalikOptions["dcl_pdf"] = Convert.ToBase64String(System.IO.File.ReadAllBytes(Options.DCLPdf));
                                        }
                                        else throw new Exception("Vývozní doprovodný dokument '" + Options.DCLPdf + "' neexistuje.");
                                    }
                                    // Joined only after the WY check has passed.
                                    if (services.Count > 0)
                                    {
                                        BalikOptions["services"] = string.Join("+", services);
                                    }
                                    // Serialized with the carrier code "dhl".
                                    if (ListOfContentData?.Count() > 0)
                                    {
                                        BalikOptions["content_data"] = ContentData.MakeJsonFromContentData(ListOfContentData, "dhl");
                                    }
                                }
                                else if (ShipperCode.Equals("gls"))
                                {
                                    // See the shared DelInsurance rule.
                                    if (Options.DelInsurance)
                                    {
                                        BalikOptions["del_insurance"] = Functions.ConvertBoolToString(Options.DelInsurance);
                                    }
                                    // The two GLS service flags are independent.
                                    if (Options.GLSSm1Service)
                                    {
                                        BalikOptions["sm1_service"] = Functions.ConvertBoolToString(Options.GLSSm1Service);
                                    }
                                    if (Options.GLSSm2Service)
                                    {
                                        BalikOptions["sm2_service"] = Functions.ConvertBoolToString(Options.GLSSm2Service);
                                    }
                                    // sm1_text is sent whenever filled, even with sm1_service off.
                                    if (!string.IsNullOrEmpty(Options.GLSSm1Text))
                                    {
                                        BalikOptions["sm1_text"] = Options.GLSSm1Text;
                                    }
                                    // The document is sent only together with vdl_service.
                                    if (Options.GLSVdlService)
                                    {
                                        BalikOptions["vdl_service"] = Functions.ConvertBoolToString(Options.GLSVdlService);
                                        if (!string.IsNullOrEmpty(Options.GLSVdlServiceDocument))
                                        {
                                            BalikOptions["vdl_service_document"] = Options.GLSVdlServiceDocument;
                                        }
                                    }
                                    // Same SMSNotification property as geis.
                                    if (Options.SMSNotification)
                                    {
                                        BalikOptions["sms_notification"] = Functions.ConvertBoolToString(Options.SMSNotification);
                                    }
                                    // Same EmailNotification property as geis.
                                    if (Options.EmailNotification)
                                    {
                                        BalikOptions["email_notification"] = Functions.ConvertBoolToString(Options.EmailNotification);
                                    }
                                    // Shared HouseNumber field.
                                    if (!string.IsNullOrEmpty(Options.HouseNumber))
                                    {
                                        BalikOptions["rec_house_number"] = Options.HouseNumber;
                                    }
                                }

                                // B2A pickup values run after the carrier blocks and overwrite any
                                // pickup_date or pickup_time_from set there.
                                if (IsB2ALabel)
                                {
                                    // B2APickupDate is separate from PickupDate; when both are
                                    // set, the B2A date wins because this runs later.
                                    if (Options.B2APickupDate > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_date"] = Options.B2APickupDate.ToString("yyyy-MM-dd");
                                    }
                                    if (Options.B2APickupTimeFrom > DateTime.MinValue)
                                    {
                                        // gls takes the B2A start time under pickup_time. All
                                        // others take it under pickup_time_from.
                                        if (ShipperCode.Equals("gls"))
                                        {
                                            // For gls this block writes pickup_time and no
                                            // pickup_time_from.
                                            BalikOptions["pickup_time"] = Options.B2APickupTimeFrom.ToString("HH:mm");
                                        }
                                        else
                                        {
                                            BalikOptions["pickup_time_from"] = Options.B2APickupTimeFrom.ToString("HH:mm");
                                        }
                                    }
                                    // The end time uses pickup_time_to for every carrier, gls
                                    // included.
                                    if (Options.B2APickupTimeTo > DateTime.MinValue)
                                    {
                                        BalikOptions["pickup_time_to"] = Options.B2APickupTimeTo.ToString("HH:mm");
                                    }
                                }

                                // Per-package options handed to the service. Only this list is
                                // padded and changed below, not OptionsMulti directly.
                                List<RecordOptionsMulti> o = Functions.Clone(OptionsMulti);
                                // With a single package, no split is done and the totals above
                                // stay as sent.
                                if (PackagesCount > 1)
                                {
                                    // The list is padded with empty entries up to PackagesCount -
                                    // 1, e.g. PackagesCount 4 and 1 entry gives 3 entries. The
                                    // first package presumably uses the main options, so the extra
                                    // entries number one less than the package count.
                                    if (o.Count() < PackagesCount - 1)
                                    {
                                        // The loop starts at the current count, so existing
                                        // entries keep their values and only empty ones are
                                        // appended.
                                        for (int i = o.Count(); i < PackagesCount - 1; i++)
                                            o.Add(new RecordOptionsMulti());
                                    }

                                    // An even split of the price is done only when no entry
                                    // already has its own price, so manually entered per-package
                                    // prices are kept.
                                    if (Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("price"))
                                    {
                                        // One non-zero Price in any entry of o turns the split off
                                        // for all entries.
                                        if (o.Where(x => x.Price != 0).ToList().Count() == 0)
                                        {
                                            // These carriers keep the total price even for
                                            // multi-parcel shipments.
                                            if (Options.Price != 0 && !ShipperCode.Equals("cp") && !ShipperCode.Equals("balikovna") &&
                                                !ShipperCode.Equals("sp") && !ShipperCode.Equals("kurier") && !ShipperCode.Equals("dbschenker") && !ShipperCode.Equals("dsv") && 
                                                !ShipperCode.Equals("qdl") && !ShipperCode.Equals("inpost") && !ShipperCode.Equals("onebyallegro"))
                                            {
                                                // Example: a price of 300 over 3 packages gives 100.
                                                // The main price key and every padded entry then
                                                // carry 100 instead of 300.
                                                float computedPrice = Options.Price / PackagesCount;
                                                // The main price key is overwritten with the share.
                                                // This can add a price key the earlier step already
                                                // wrote, since both need "price" in the option list.
                                                BalikOptions["price"] = computedPrice.ToString();
                                                // Every entry of o gets the same share, including
                                                // entries copied from OptionsMulti.
                                                o.ForEach(x => { x.Price = computedPrice; });
                                            }
                                        }
                                    }

                                    if (Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("weight"))
                                    {
                                        // Weight is split the same way, e.g. 10 kg over 4 packages
                                        // gives 2.5 each. The split happens only when no entry has
                                        // its own weight.
                                        if (o.Where(x => x.Weight != 0).ToList().Count() == 0)
                                        {
                                            // A zero total weight leaves both the weight key and
                                            // the entries untouched.
                                            if (Options.Weight != 0)
                                            {
                                                float computedWeight = Options.Weight / PackagesCount;
                                                // Overwrites the total weight written earlier; the
                                                // text uses the current culture.
                                                BalikOptions["weight"] = computedWeight.ToString();
                                                // Every entry of o gets the same share.
                                                o.ForEach(x => { x.Weight = computedWeight; });
                                            }
                                        }
                                    }

                                    // Volume follows the same rule as weight.
                                    if (Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("volume"))
                                    {
                                        if (o.Where(x => x.Volume != 0).ToList().Count() == 0)
                                        {
                                            if (Options.Volume != 0)
                                            {
                                                float computedVolume = Options.Volume / PackagesCount;
                                                // Overwrites the total volume written earlier.
                                                BalikOptions["volume"] = computedVolume.ToString();
                                                o.ForEach(x => { x.Volume = computedVolume; });
                                            }
                                        }
                                    }
                                }

                                // Transport unit keys are added only for MU services that have MU
                                // data. Each key is sent only when the carrier lists it.
                                if (IsMuService() && HasMus())
                                {
                                    // These keys overwrite any mu_type the fedex or ups blocks
                                    // wrote.
                                    if (Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("mu_type"))
                                    {
                                        BalikOptions["mu_type"] = Options.Mu.MuType;
                                    }
                                    if (Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("pieces_count"))
                                    {
                                        // Sent as text.
                                        BalikOptions["pieces_count"] = Options.Mu.PiecesCount.ToString();
                                    }
                                    // The sub-count is sent only together with a sub-type and only
                                    // when it is positive.
                                    if (Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("mu_sub_type") && !string.IsNullOrEmpty(Options.Mu.MuSubType))
                                    {
                                        BalikOptions["mu_sub_type"] = Options.Mu.MuSubType;
                                        if (Options.Mu.MuSubCount > 0)
                                        {
                                            BalikOptions["mu_sub_count"] = Options.Mu.MuSubCount.ToString();
                                        }
                                    }
                                    if (Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("loading_length_pallets"))
                                    {
                                        // Sent as text whatever its value, zero included.
                                        BalikOptions["loading_length_pallets"] = Options.Mu.LoadingLengthPallets.ToString();
                                    }
                                }

                                // The generic ADR list runs first, so the fedex and tnt specific
                                // ADR data below replaces it when present.
                                if (Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("adr_content"))
                                {
                                    // A null or empty unit list sends no adr_content.
                                    if (Options.ListOfADRUnits?.Count() > 0)
                                    {
                                        // ShipperCode is passed to the helper together with the
                                        // unit list.
                                        BalikOptions["adr_content"] = AdrUnit.MakeJsonFromAdrUnitsData(Options.ListOfADRUnits, ShipperCode);
                                    }
                                }
                                
                                // This comparison ignores case, unlike the ordinal Equals used by
                                // the carrier blocks above.
                                if (ShipperCode.Equals("fedex", StringComparison.OrdinalIgnoreCase) && Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("adr_content") && Options.FedexAdr != null)
                                {
                                    // A null result keeps the generic ADR value, if any.
                                    var json = Options.FedexAdr.DoJson();
                                    if (json != null)
                                    {
                                        BalikOptions["adr_content"] = json;
                                    }
                                }

                                // Same pattern as fedex, with the tnt ADR data.
                                if (ShipperCode.Equals("tnt", StringComparison.OrdinalIgnoreCase) && Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("adr_content") && Options.TntAdr != null)
                                {
                                    var json = Options.TntAdr.DoJson();
                                    if (json != null)
                                    {
                                        BalikOptions["adr_content"] = json;
                                    }
                                }

                                // This runs for every carrier, not just fedex. A missing half of
                                // the tax id is sent as "".
                                if (!string.IsNullOrEmpty(Options.FedexTinNumber) || !string.IsNullOrEmpty(Options.FedexTinType))
                                {
                                    // rec_tin is a JObject with both keys always present.
                                    BalikOptions["rec_tin"] = new JObject()
                                    {
                                        ["tin_number"] = Options.FedexTinNumber ?? "",
                                        ["tin_type"] = Options.FedexTinType ?? ""
                                    };
                                }

                                // BalikOptions must be complete before this call. Keys added after
                                // it are not part of the shipment.
                                Program.frm1.BBotObj.Service(ShipperCode, ShipperService, IsB2ALabel, BalikOptions);
                                // AddAsync gets no address or options itself, so these values
                                // reach the service only through state that this call and Service
                                // leave on BBotObj.
                                Program.frm1.BBotObj.Customer(AddressName, AddressStreet, AddressCity, AddressZip, AddressPhone, AddressEmail, AddressFirm, AddressCountry);
                                // Cash on delivery carries the variable symbol and currency.
                                // Without it, the currency is still set so the shipment has one.
                                if (CodPrice > 0)
                                {
                                    // CodPrice above zero sends cash on delivery with VarSymb and
                                    // the record currency; zero or less takes the else path.
                                    Program.frm1.BBotObj.CashOnDelivery(CodPrice, VarSymb, currency);
                                }
                                else
                                {
                                    // For these API names the variable symbol is sent in CZK even
                                    // without cash on delivery.
                                    if (Functions.IsGALNENO(Program.frm1.TxtBbApiName.Text) || Functions.IsRalvoraCz(Program.frm1.TxtBbApiName.Text) || Functions.IsSolterelCz(Program.frm1.TxtBbApiName.Text))
                                    {
                                        // Only the variable symbol is set here; the currency calls
                                        // below still run too.
                                        Program.frm1.BBotObj.SetOnlyVS(VarSymb, "CZK");
                                    }
                                    if (ShipperCode.Equals("cp"))
                                    {
                                        // For these two cp services the currency is always CZK,
                                        // whatever the record currency is.
                                        if (ShipperService.Equals("CVP", StringComparison.OrdinalIgnoreCase) || ShipperService.Equals("CVE", StringComparison.OrdinalIgnoreCase))
                                        {
                                            // CVP and CVE are compared ignoring case.
                                            Program.frm1.BBotObj.CurrencyWithoutCash("CZK");
                                        }
                                        else
                                        {
                                            if (!ShipperCode.Equals("ppl") || !ShipperService.Equals("2", StringComparison.OrdinalIgnoreCase))
                                            {
                                                Program.frm1.BBotObj.CurrencyWithoutCash(currency);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // PPL service "2" gets no currency when there is no cash
                                        // on delivery.
                                        if (!ShipperCode.Equals("ppl") || !ShipperService.Equals("2", StringComparison.OrdinalIgnoreCase))
                                        {
                                            // Every other carrier gets the record currency, except
                                            // ppl service "2".
                                            Program.frm1.BBotObj.CurrencyWithoutCash(currency);
                                        }
                                    }
                                }

                                // A price check only shows the service's answer. Nothing is saved
                                // and ListOfPackages is left unchanged.
                                if (CheckCosts)
                                {
                                    // Passes true as the fourth argument where the label call
                                    // below passes false, with an empty external id. Only
                                    // fullOutput is used; the packages result is discarded.
                                    var (packages, _, fullOutput) = await Program.frm1.BBotObj.AddAsync(PackagesCount, o, this.Options.ZasilkovnaReturnFinalCarrierId, true, "", false);
                                    // An empty answer shows an error box, but the method still
                                    // returns "".
                                    if (!string.IsNullOrEmpty(fullOutput))
                                    {
                                        // fullOutput is shown as is in an information box.
                                        MessageBox.Show(fullOutput, "Cena zásilky", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    else MessageBox.Show("Balíkobot nevrátil žádné informace o ceně zásilky.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    (List<Package> value, Uri getLabelsUrl, string fullOutput) resAdd = (new List<Package>(), null, "");
                                    // B2A and normal labels use different add calls, but both
                                    // return the same tuple shape.
                                    if (IsB2ALabel)
                                    {
                                        // B2A creates a pickup order. The record is marked as B2A
                                        // and gets a fresh Svoz, replacing any earlier one.
                                        resAdd = await Program.frm1.BBotObj.AddB2AAsync(PackagesCount, o);
                                        // If AddB2AAsync throws, this line is never reached, so
                                        // IsB2A and Svoz keep their old values.
                                        this.IsB2A = true;
                                        this.Svoz = new Svoz();
                                        // Receives the parsed date; stays DateTime.MinValue if
                                        // parsing fails.
                                        DateTime dtGlobalDate = DateTime.MinValue;
                                        // The pickup date is copied into Svoz only when it was set
                                        // and parses. Otherwise Svoz keeps its defaults.
                                        if (BalikOptions.ContainsKey("pickup_date")  && DateTime.TryParse((string)BalikOptions["pickup_date"], out dtGlobalDate) && dtGlobalDate > DateTime.MinValue)
                                        {
                                            // Every pickup_date assignment above uses yyyy-MM-dd,
                                            // so the (string) cast holds. date and date_internal
                                            // get the same value.
                                            this.Svoz.date = this.Svoz.date_internal = dtGlobalDate;
                                        }
                                    }
                                    else
                                    {
                                        // Stays "" unless duplicate avoidance is on.
                                        string eidNew = "";
                                        bool isNewEidUsed = false;
                                        // A new external id is created only when duplicate
                                        // avoidance is ticked. Otherwise an empty id goes to the
                                        // service.
                                        if (Program.frm1.ChkAvoidDuplicity.Checked)
                                        {
                                            // The new id is sent to the service as the external id
                                            // for this label.
                                            eidNew = CreateNewEid(isNewEidUsed);
                                        }

                                        // Passes false as the fourth argument, where the price
                                        // check passes true.
                                        resAdd = await Program.frm1.BBotObj.AddAsync(PackagesCount, o, this.Options.ZasilkovnaReturnFinalCarrierId, false, eidNew, isNewEidUsed);
                                        // A normal label always clears the B2A flag, even on a
                                        // record that was B2A before.
                                        this.IsB2A = false;
                                    }
                                    // An empty result clears earlier packages. In that case
                                    // LabelsUrl is not updated below, and the record is still
                                    // saved.
                                    ListOfPackages = resAdd.value;
                                    // Checked again after the assignment, so an empty result skips
                                    // the LabelsUrl update.
                                    if (HasPackages())
                                    {
                                        // A combined label URL from the service takes priority
                                        // over the first package's label.
                                        if (resAdd.getLabelsUrl != null)
                                        {
                                            this.LabelsUrl = resAdd.getLabelsUrl;
                                        }
                                        else
                                        {
                                            // Without a combined label URL, the first package's
                                            // label stands for the whole shipment. HasPackages()
                                            // above guarantees index 0 exists.
                                            this.LabelsUrl = ListOfPackages[0].label_url;
                                        }
                                    }
                                    // Set again after the service call, as on the local path.
                                    SetProfileName(Program.frm1.CmbProfiles.SelectedItem?.ToString());
                                    // Reset so that a newly created label starts its own-EID count
                                    // again.
                                    NumberOfOwnEID = 0;
                                    // The creation time is taken after the service answered.
                                    this.DateCreated = DateTime.Now;
                                    this.UserCreated = Program.frm1.GetActualUserName();
                                    // Without SaveImmediately, the caller must save; the grid is
                                    // still filled below.
                                    if (SaveImmediately)
                                    {
                                        // The record id is included in the error because the label
                                        // already exists at the service at this point even though
                                        // the save failed.
                                        if (!Program.frm1.DbObj.SaveRecord(this, Program.frm1.ChkNetworkSecurity.Checked)) throw new Exception("Nepodařilo se uložit údaje o štítku do databáze. ID problémového záznamu je: " + StringId);
                                    }
                                    // An empty result leaves the grid row unchanged.
                                    if (HasPackages())
                                    {
                                        if (RowIndex > -1)
                                        {
                                            Functions.FillTextboxWithLinkText((DataGridViewTextBoxCell)Program.frm1.dataGridTable["track_url", RowIndex], ListOfPackages);
                                            Functions.FillComboboxWithPackageNumbers((DataGridViewComboBoxCell)Program.frm1.dataGridTable["packages", RowIndex], ListOfPackages, IsMuService());
                                            // For this API name the label is also saved next to
                                            // the database file, named by PohodaNumber. This
                                            // happens only when the record has a grid row.
                                            if (Functions.IsSolveto(Program.frm1.TxtBbApiName.Text))
                                            {
                                                // Awaited inside the try, so a failed write is
                                                // returned as the error even though the label and
                                                // the database save have already succeeded.
                                                await Functions.SaveLabelToDirectory(LabelsUrl, Program.frm1.DbObj.GetActualDbFileDirectory(), PohodaNumber);
                                            }  
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The outer condition failed, so this can only be the weight rule. The
                            // check is repeated so that the error is raised only for that case.
                            if (Program.frm1.ChkScaleRequireWeightBeforePrintLabel.Checked && Program.frm1.BBotObj.GetOptions(ShipperCode).Contains("weight") && Options.Weight <= 0)
                            {
                                // Repeats the failed gate: checkbox on, carrier lists weight, and
                                // weight zero or less.
                                throw new Exception("Máte nastaveno povinné zadání váhy před tiskem štítku, ale váha není zadaná. Zvažte zásilku.");
                            }
                        }
                    }
                    else
                    {
                        // A failed expedition check with no text returns "" and no label, without
                        // any message.
                        if (!string.IsNullOrEmpty(retVal)) throw new Exception("Výsledek kontroly expedice: " + retVal);
                    }
                }
                else
                {
                    // This refusal is only shown, not returned, so the method still returns "".
                    if (showErrorMsgIfPackageExists) MessageBox.Show("U balíku už byl objednán svoz, balík nelze vytvořit.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Service errors are parsed into readable text. When parsing yields nothing, the
                // raw exception text is used instead.
                error = Functions.ParseBalikobotErrors(Functions.GetExceptionText(ex));
                // Both calls use GetExceptionText, so the fallback is the same text as before
                // parsing.
                if (string.IsNullOrEmpty(error)) error = Functions.GetExceptionText(ex);
            }

            // "" covers success, a price check and every quiet refusal; only the catch produces
            // non-empty text.
            return error;
        }
    }
}
