/*
 * Builds seven lookup tables that turn short code strings from the transmission status fields
 * reported by the module into Spanish messages, plus two hint texts for signal and battery
 * readings. Every table is filled in the constructor, so each new instance carries its own copies.
 * The tables are public fields that callers read by key. Keys use the default ordinal,
 * case-sensitive string comparer, so "A" and "a" are different codes. Reading an absent key
 * through the indexer throws KeyNotFoundException, while TryGetValue or ContainsKey avoid that.
 */
using System.Collections.Generic;

namespace EllaDex.IF {

    /// <summary>
    /// Class<c>GPRSDictionaries</c>
    /// Diccionarios utilizados en la comunicación con la impresora para verificar el estatus de las transmisiones.
    /// </summary>
    public class GPRSDictionaries {

        /// <summary>
        /// These are display text only: nothing in this class compares a reading against 20 or
        /// against 3.3. Both are const, so their values are copied into any assembly that uses them
        /// when it is compiled.
        /// </summary>
        public const string SIGNALLEVELHint = "Un valor menor a 20 es muestra de una señal deficiente";
        public const string BATTERYLEVELHint = "Un valor menor a 3.3 indica batería descargada";

        /// <summary>
        /// Response of module
        /// </summary>
        public Dictionary<string, string> dictionaryModuleResponse = new Dictionary<string, string>();

        /// <summary>
        /// Transmission status
        /// </summary>
        public Dictionary<string, string> dictionaryTransmisionStatus = new Dictionary<string, string>();

        /// <summary>
        /// Error signal
        /// </summary>
        public Dictionary<string, string> dictionaryErrorSignal = new Dictionary<string, string>();

        /// <summary>
        /// Error detail
        /// </summary>
        public Dictionary<string, string> dictionaryErrorDetail = new Dictionary<string, string>();

        /// <summary>
        /// Delivery status
        /// </summary>
        public Dictionary<string, string> dictionaryDeliveryStatus = new Dictionary<string, string>();

        /// <summary>
        /// Primary server check result
        /// </summary>
        public Dictionary<string, string> dictionaryPrimaryServerCheckResult = new Dictionary<string, string>();
        
        /// <summary>
        /// Transmission state
        /// </summary>
        public Dictionary<string, string> dictionaryTransmisionAct = new Dictionary<string, string>();

        /// <summary>
        /// Each Add throws ArgumentException on a key already in the same table, so a repeated key
        /// here makes the constructor fail. The same key may appear in different tables, as "E"
        /// does in dictionaryErrorSignal and dictionaryErrorDetail with unrelated meanings.
        /// </summary>
        public GPRSDictionaries() {

            // Diccionario para PreTransmision - estatus del módulo
            dictionaryModuleResponse.Add("0", "Sin respuesta del módulo");
            // Only "0" and "1" are mapped here; an empty or any other value is not a key.
            dictionaryModuleResponse.Add("1", "Se recibió respuesta del módulo");

            // Diccionario para PreTransmision - estatus de la transmisión
            dictionaryTransmisionStatus.Add("00", "Ninguna operación pendiente.");
            // Keys are two-digit, zero-padded strings from "00" to "11", so a status read as "1"
            // or " 1" finds no entry; the value must match "01" exactly.
            dictionaryTransmisionStatus.Add("01", "Iniciando envío automático de reporte diario al servidor principal.");
            dictionaryTransmisionStatus.Add("02", "Esperando confirmación del envío del reporte al servidor.");
            dictionaryTransmisionStatus.Add("03", "Iniciando envío manual de reporte diario al servidor.");
            dictionaryTransmisionStatus.Add("04", "Esperando confirmación del envío manual del reporte al servidor.");
            dictionaryTransmisionStatus.Add("05", "Iniciando chequeo de peticiones pendientes en el servidor.");
            dictionaryTransmisionStatus.Add("06", "Esperando confirmación del envío y respuesta del servidor con la información de la petición pendiente.");
            dictionaryTransmisionStatus.Add("07", "Identificando la petición pendiente para iniciar el proceso de envío.");
            dictionaryTransmisionStatus.Add("08", "Enviando información básica de la impresora. (Rif, Serial, último Z emitido, fecha y hora actual).");
            dictionaryTransmisionStatus.Add("09", "Esperando confirmación del envío del estatus.");
            dictionaryTransmisionStatus.Add("10", "Enviando comando genérico para chequear transmisión.");
            dictionaryTransmisionStatus.Add("11", "Esperando la respuesta del servidor al comando genérico.");

            // Diccionario para PreTransmision - indicador de error
            dictionaryErrorSignal.Add("0", "Sin error");
            // "0" and "N" both mean no error, and the empty key covers a field that came back
            // blank, which this table reports as a failure to communicate with the module.
            dictionaryErrorSignal.Add("N", "Sin error");
            dictionaryErrorSignal.Add("E", "Error en la transmisión");
            dictionaryErrorSignal.Add("", "Error comunicación con el módulo");

            // Diccionario para PreTransmision - detalle del error
            dictionaryErrorDetail.Add("0", "Error ON/OFF");
            // Codes are single characters mixing digits, uppercase and lowercase letters. There is
            // no entry for "3" or "8", so those digits are not found.
            dictionaryErrorDetail.Add("1", "Error Comunicación AT");
            dictionaryErrorDetail.Add("2", "Error protocolo AT");
            dictionaryErrorDetail.Add("4", "Error nivel de batería bajo");
            dictionaryErrorDetail.Add("5", "Error IMEI no disponible");
            dictionaryErrorDetail.Add("6", "Error tarjeta SIM desconectada");
            dictionaryErrorDetail.Add("7", "Error señal");
            dictionaryErrorDetail.Add("9", "Error estado IP");
            dictionaryErrorDetail.Add("A", "Error IP");
            dictionaryErrorDetail.Add("B", "Error inicio de servidor");
            dictionaryErrorDetail.Add("C", "Error conf respuesta");
            dictionaryErrorDetail.Add("D", "Error incio de envío");
            dictionaryErrorDetail.Add("E", "Error envío");
            dictionaryErrorDetail.Add("F", "Error esperando respuesta");
            dictionaryErrorDetail.Add("G", "Error HTTP");
            dictionaryErrorDetail.Add("H", "Eroor SOCKET");
            dictionaryErrorDetail.Add("I", "Error de protocolo interno");
            dictionaryErrorDetail.Add("L", "Error de llave de cifrado");
            dictionaryErrorDetail.Add("O", "Error desconocido");
            // Lowercase keys are separate entries from the uppercase ones with the same letter;
            // for example "a" is an unregistered machine ID while "A" is an IP error.
            dictionaryErrorDetail.Add("a", "ID maquina no resgistrada");
            dictionaryErrorDetail.Add("b", "ID fiscal no resgistrado");
            dictionaryErrorDetail.Add("c", "Error reporte repetido");
            dictionaryErrorDetail.Add("d", "Error insertando reporte");
            dictionaryErrorDetail.Add("e", "Error insertando estado");
            dictionaryErrorDetail.Add("f", "Error HOST");
            dictionaryErrorDetail.Add("g", "Error base de datos");
            dictionaryErrorDetail.Add("h", "Error criptografico");
            dictionaryErrorDetail.Add("i", "Error paquetes perdidos");
            dictionaryErrorDetail.Add("j", "Error decodificación");
            dictionaryErrorDetail.Add("k", "Error HASH");
            dictionaryErrorDetail.Add("l", "Error tasas invalidas");
            // "z" sits between "l" and "m", but insertion order has no effect on lookup.
            dictionaryErrorDetail.Add("z", "Error servidor desconocido");
            dictionaryErrorDetail.Add("m", "Error data incompleta");
            dictionaryErrorDetail.Add("n", "Error actualización de petición");
            dictionaryErrorDetail.Add("o", "Error paquete vacio");
            dictionaryErrorDetail.Add("p", "Error serial no pertenece al RIF");
            dictionaryErrorDetail.Add("q", "Error configuración tipo TXT");
            dictionaryErrorDetail.Add("r", "Error tipo de paquete inválido");
            // The empty key maps a blank detail field to the module not responding.
            dictionaryErrorDetail.Add("", "Error el módulo no responde");

            // Diccionario para PreTransmision - estatus del envío
            dictionaryDeliveryStatus.Add("0", "No se ha realizado el envío");
            dictionaryDeliveryStatus.Add("1", "Se realizó el envío");
            // An empty delivery field gets the same text as "0".
            dictionaryDeliveryStatus.Add("", "No se ha realizado el envío");

            // Diccionario para PreTransmision - resultado del chequeo
            dictionaryPrimaryServerCheckResult.Add("0", "No se recibió respuesta del servidor");
            // There is no empty-string key in this table, so a blank check result is not found.
            dictionaryPrimaryServerCheckResult.Add("1", "Se recibió respuesta del servidor");

            // Diccionario para PreTransmision - estado de la transmisión
            dictionaryTransmisionAct.Add("", "Error al identificar transmisión");
            // Here the empty key means the transmission state could not be identified; "0" and "1"
            // mean inactive and active.
            dictionaryTransmisionAct.Add("0", "Transmisión inactiva");
            dictionaryTransmisionAct.Add("1", "Transmisión activa");
        }

    }
}
