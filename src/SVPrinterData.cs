/*
 * Parses a newline-separated identification frame from the printer into a model and a country,
 * both exposed as read-only properties. The internal constructor is the only place either value is
 * set, so the object is fixed once built. The second line of the frame picks the model and the
 * third picks the country, each by exact string match; the first line is not read. Any unmatched
 * value, and any frame that is null, empty or too short to reach a line, leaves the affected field
 * as Unknown.
 */
using System;
using EllaDex.IF.VE;

namespace EllaDex.IF
{
    /// <summary>
    /// Class<c>SVPrinterData</c>
    /// </summary>
    public class SVPrinterData
    {
        /// <summary>
        /// The PModel enum below takes its numbers from declaration order, so Unknown is not the
        /// last value: TallyD_1140, PP9_PLUS and CYTAVIA_20 come after it, and inserting a member
        /// earlier would shift the numbers of every member that follows.
        /// </summary>
        private PModel _modelo;
        private PCountry _pais;

        /// <summary>
        /// Enumeracion donde se especifican las posibles versiones de impresoras 
        /// </summary>
        public enum PModel { TallyD_1125, SRP_270, SRP_280, SRP_350, SRP_812, Dascom_DT230, PP1F3, PP9, KUBE, HSP7000, CYTAVIA112, CYTAVIA80, OKI_ML1120, PD3100DL, SPP_R200II, VE02, VE03, VE04, Unknown,TallyD_1140, PP9_PLUS, CYTAVIA_20 };

        /// <summary>
        /// Enumeración donde se especifica el país
        /// </summary>
        public enum PCountry { Venezuela, RepDominicana, Curazao, Panama, Argentina, Unknown };

        /// <summary>
        /// Modelo
        /// </summary>
        public PModel Model {
            get { 
                return _modelo; 
            } 
        }

        /// <summary>
        /// País
        /// </summary>
        public PCountry Country{
            get 
            {
                return _pais;
            } 
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="trama">Trama de identificacion de la impresora</param>
        internal SVPrinterData(string trama)
        {
            // Both fields start as Unknown so that a null or empty frame, or an exception caught
            // below, still leaves a defined value.
            _modelo = PModel.Unknown;
            _pais = PCountry.Unknown;
            if (trama != null && trama.Length > 0)
            {
                try
                {
                    // For example "X\nZ1B\nVE" splits into ["X", "Z1B", "VE"], giving SRP_350 and
                    // Venezuela. A carriage return left on a line stays part of it, so "Z1B\r"
                    // matches no case.
                    string[] datos = trama.Split('\n');
                    // Split returns at least one element even for a frame with no newline, so
                    // shorter frames reach the indexing below and end in the
                    // IndexOutOfRangeException handler.
                    if (datos.Length >= 1)
                    {
                        // A one-line frame throws here, before either field changes, so both stay
                        // Unknown.
                        switch (datos[1])
                        {
                            case "Z6A":
                                _modelo = PModel.TallyD_1125;
                                break;
                            case "Z6C":
                                _modelo = PModel.TallyD_1140;
                                break;
                            case "Z1B":
                                _modelo = PModel.SRP_350;
                                break;
                            case "Z6B":
                                _modelo = PModel.Dascom_DT230;
                                break;
                            case "ZZB":
                                _modelo = PModel.PP1F3;
                                break;
                            case "ZZH":
                                _modelo = PModel.PP9;
                                break;
                            case "Z1A":
                                _modelo = PModel.SRP_270;
                                break;
                            case "DLA":
                                _modelo = PModel.KUBE;
                                break;
                            case "ZPA":
                                _modelo = PModel.HSP7000;
                                break;
                            case "Z7A":
                                _modelo = PModel.CYTAVIA112;
                                break;
                            case "Z7C":
                                _modelo = PModel.CYTAVIA80;
                                break;
                            case "Z1E":
                                _modelo = PModel.SRP_280;
                                break;
                            case "Z1F":
                                _modelo = PModel.SRP_812;
                                break;
                            case "Z4A":
                                _modelo = PModel.OKI_ML1120;
                                break;
                            case "ZYA":
                                _modelo = PModel.PD3100DL;
                                break;
                            case "Z1G":
                                _modelo = PModel.SPP_R200II;
                                break;
                            case "VE02":
                                _modelo = PModel.VE02;
                                break;
                            case "VE03":
                                _modelo = PModel.VE03;
                                break;
                            case "VE04":
                                _modelo = PModel.VE04;
                                break;
                            case "ZZP":
                                _modelo = PModel.PP9_PLUS;
                                break;
                            case "Z0A":
                                _modelo = PModel.CYTAVIA_20;
                                break;
                            // An unrecognized model code sets Unknown explicitly, matching the
                            // initial value.
                            default:
                                _modelo = PModel.Unknown;
                                break;
                        }

                        // A two-line frame throws here after the model has been set, so the model
                        // is kept and the country stays Unknown.
                        switch (datos[2])
                        {
                            case "VE":
                                _pais = PCountry.Venezuela;
                                break;
                            // "DO" and "RD" both map to RepDominicana.
                            case "DO":
                                _pais = PCountry.RepDominicana;
                                break;
                            case "RD":
                                _pais = PCountry.RepDominicana;
                                break;
                            case "CW":
                                _pais = PCountry.Curazao;
                                break;
                            case "PA":
                                _pais = PCountry.Panama;
                                break;
                            case "AR":
                                _pais = PCountry.Argentina;
                                break;

                            // Codes are matched case-sensitively, so "ve" falls to Unknown.
                            default:
                                _pais = PCountry.Unknown;
                                break;
                        }
                    }
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                catch (IndexOutOfRangeException)
                {
                }
            }
        }
    }
}
