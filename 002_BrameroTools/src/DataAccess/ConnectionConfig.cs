using Bramero.Tools.Settings;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Bramero.Tools.DataAccess
{
    /// <summary>
    /// Permite asistir a la aplicacion para configurar la conexion a la base
    /// de datos del mismo y creara la cadena de conexion a la misma.
    /// </summary>
    public class ConnectionConfig
    {
        #region  Constants 
        public const string CSItemSeparator = ";";
        public const string CSItemOperator = "=";
        #endregion
        #region  Enums 
        public enum CSItem
        {
            Persist_Security_Info,
            Data_Source,
            Initial_Catalog,
            User_ID,
            Password,
            Connection_Timeout,
            Application_Name
        }
        #endregion
        #region  Delegates 
        public delegate void QueryTestingEventHandler(ref object Connection, ref string Message);
        #endregion
        #region  Public Fields 
        /// <summary>
        /// Objeto de configuración de conexion a la base de datos.
        /// </summary>
        public ConfigSettingsDatabase Config;
        #endregion
        #region  Events + Properties 
        /// <summary>
        /// Se ejecuta desde el formulario de configuracion cuando se
        /// intenta conectar con la base de datos.
        /// </summary>
        public event QueryTestingEventHandler QueryTesting;
        #endregion
        #region  Contructors 
        /// <summary>
        /// The object is stored as a shared reference, so later changes made through the dialogs
        /// show up in the caller's object as well.
        /// </summary>
        public ConnectionConfig(ref ConfigSettingsDatabase rConfigObject)
        {
            Config = rConfigObject;
        }

        /// <summary>
        /// Config stays null with this constructor and must be assigned before ShowDialogSQL or
        /// ShowDialogOracle is called.
        /// </summary>
        public ConnectionConfig()
        {
        }
        #endregion
        #region  SQLServer 
        /// <summary>
        /// Crea la cadena de conexion a base SQL Server tomando como parametros los que se suministran.
        /// </summary>
        /// <param name="ServerName">Nombre del servidor/instancia donde se inserta la base de datos</param>
        /// <param name="UserID">ID del usuario que se encarga de acceder a la base de datos</param>
        /// <param name="Password">Contraseña del usuario para acceder a la base de datos</param>
        /// <param name="Database">Nombre de la base de datos a abrir o 'master' para mostrar las bases disponibles</param>
        /// <remarks>
        /// El nombre del servidor puede ser una IP lo que permite llamar a un servidor externo.
        /// </remarks>
        public static string PrepareSQLConnectionString(string ServerName, string UserID, string Password, string Database, long TimeOut, string ApplicationName)
        {
            // Values are appended as given with no quoting, so a ";" or "=" inside a server name,
            // user or password splits the pair. Every pair, the last one included, ends with ";",
            // which Change relies on when it appends a new key.
            StringBuilder ConnectionString = new StringBuilder();
            // no conserva la informacion de seguridad
            ConnectionString.Append(CSItem.Persist_Security_Info.ToString().Replace("_", " ")).Append(CSItemOperator).Append("false").Append(CSItemSeparator);
            // el servidor
            ConnectionString.Append(CSItem.Data_Source.ToString().Replace("_", " ")).Append(CSItemOperator).Append(ServerName).Append(CSItemSeparator);
            // la base
            ConnectionString.Append(CSItem.Initial_Catalog.ToString().Replace("_", " ")).Append(CSItemOperator).Append(Database).Append(CSItemSeparator);
            // el usuario
            ConnectionString.Append(CSItem.User_ID.ToString().Replace("_", " ")).Append(CSItemOperator).Append(UserID).Append(CSItemSeparator);
            // su clave de acceso
            ConnectionString.Append(CSItem.Password.ToString().Replace("_", " ")).Append(CSItemOperator).Append(Password).Append(CSItemSeparator);
            // el tiempo de espera
            ConnectionString.Append(CSItem.Connection_Timeout.ToString().Replace("_", " ")).Append(CSItemOperator).Append(TimeOut).Append(CSItemSeparator);
            // el nombre de la aplicacion
            ConnectionString.Append(CSItem.Application_Name.ToString().Replace("_", " ")).Append(CSItemOperator).Append(ApplicationName).Append(CSItemSeparator);
            return ConnectionString.ToString();
        }
        /// <summary>
        /// Crea la cadena de conexion a base SQL Server tomando como parametros los que se configuraron en el
        /// objeto de configuracion.
        /// </summary>
        /// <param name="rConfigObject">Objeto de configuracion con los parametros para la conexion</param>
        public static string PrepareSQLConnectionString(ref ConfigSettingsDatabase rConfigObject)
        {
            ConfigSettingsDatabase Config = rConfigObject;
            // The password is passed through GetDecodePasswordSQL, so the result holds the decoded
            // password rather than the stored form.
            return PrepareSQLConnectionString(Config.SQLServerName, Config.SQLUsername, Config.GetDecodePasswordSQL(), Config.SQLDatabase, Config.SQLTimeout, Config.SQLApplicationName);
        }
        /// <summary>
        /// Muestra el formulario de configuracion para SQL Server.
        /// </summary>
        /// <param name="rConfigObject">Objeto de configuracion con los parametros para la conexion</param>
        /// <returns>
        /// DialogResult.OK = Configuracion guardada satisfactoriamente.
        /// DialogResult.No = El usuario detuvo el proceso (error al ingresar datos).
        /// DialogResult.Cancel = El usuario cancelo el proceso.
        /// </returns>
        public static DialogResult ShowSQLConnectionConfig(ref ConfigSettingsDatabase rConfigObject)
        {
            frmSettingsSQL frmConfigSQL = new frmSettingsSQL(ref rConfigObject);
            using (frmConfigSQL)
                return frmConfigSQL.ShowDialog();
        }
        /// <summary>
        /// Despliega un formulario para configurar los parametros de conexion con el gestor SQL Server
        /// </summary>
        /// <returns>
        /// DialogResult.OK = Configuracion guardada satisfactoriamente.
        /// DialogResult.No = El usuario detuvo el proceso (error al ingresar datos).
        /// DialogResult.Cancel = El usuario cancelo el proceso.
        /// </returns>
        /// <remarks>
        /// Antes de mostrarse el formulario, la variable miembro <see cref="Config"/> DEBE tener instanciado
        /// un objeto con datos de configuracion de base de datos.
        /// </remarks>
        public DialogResult ShowDialogSQL()
        {
            // Config is passed by reference, so if the form assigns a new object, this instance's
            // Config field points to it afterwards. Config must be set before the call.
            frmSettingsSQL frmConfigSQL = new frmSettingsSQL(ref Config);
            // Tests run from this form are forwarded to this instance's QueryTesting subscribers.
            // The static ShowSQLConnectionConfig wires no handler, so no test reaches the host
            // from there.
            frmConfigSQL.QueryTesting += QueryTesting_Form;
            using (frmConfigSQL)
                return frmConfigSQL.ShowDialog();
        }
        /// <summary>
        /// Modifica un elemento de la cadena de conexion y retorna la cadena modificada
        /// </summary>
        /// <param name="CS">Cadena de conexion</param>
        /// <param name="Param">Paramtetro a modificar</param>
        /// <param name="Value">Nuevo valor</param>
        public static string Change(string CS, CSItem Param, object Value)
        {
            string[] CSArray;
            bool Changed = false;
            // Splitting on ";" also breaks any value that itself contains ";", so such values
            // cannot be changed reliably. A null CS throws here.
            CSArray = CS.Split(CSItemSeparator.ToCharArray());
            for (int I = 0, loopTo = CSArray.Length - 1; I <= loopTo; I++)
            {
                // Each segment is compared on the text before its first "=", lower-cased, against
                // the enum name with underscores turned to spaces; "Data Source=x" matches
                // CSItem.Data_Source whatever its casing. A segment with extra spaces around the
                // key does not match.
                var CSItem = CSArray[I];
                if (Strings.Split(CSItem, CSItemOperator)[0].ToLower() == Param.ToString().ToLower().Replace("_", " "))
                {
                    Changed = true;
                    // The replaced segment is rebuilt from the enum name, so the key takes the
                    // enum's casing; Value.ToString() throws if Value is null.
                    CSItem = Param.ToString().Replace("_", " ") + CSItemOperator + Value.ToString();
                    CSArray[I] = CSItem;
                    // Only the first matching segment is replaced; a duplicate key later in the
                    // string keeps its old value.
                    break;
                }
            }

            // When no key matched, the new pair is appended to the last array element. A string
            // ending in ";" splits with an empty last element, so "A=1;" plus Password=x becomes
            // "A=1;Password=x;". Without a trailing ";" a separator is added after the last value,
            // giving "A=1;Password=x;".
            if (!Changed)
            {
                ref var argCSArray = ref CSArray[CSArray.Length - 1];
                var arg1 = argCSArray;
                argCSArray = arg1 + (arg1.Length > 0 ? CSItemSeparator : "") + Param.ToString().Replace("_", " ") + "=" + Value.ToString() + CSItemSeparator;
            }

            // Joining with ";" puts back the separators removed by Split, so untouched segments,
            // including an empty trailing one, come out exactly as they went in.
            return string.Join(CSItemSeparator, CSArray);
        }
        #endregion
        #region  Oracle 
        /// <summary>
        /// Crea la cadena de conexion a base Oracle tomando como parametros los que se suministran.
        /// </summary>
        /// <param name="ServerName">Nombre/IP del servidor donde esta alojada la base de datos</param>
        /// <param name="UserID">ID del usuario que se encarga de acceder a la base de datos</param>
        /// <param name="Password">Contraseña del usuario para acceder a la base de datos</param>
        /// <param name="SID">Nombre del servicio de la base de datos a abrir</param>
        /// <remarks>
        /// El nombre del servidor puede ser una IP lo que permite llamar a un servidor externo.
        /// </remarks>
        public static string PrepareOracleConnectionString(string ServerName, string UserID, string Password, string SID, long TimeOut = 60, int Port = 1521)
        {
            // The timeout parameter is not used in this string; only host, port, service name,
            // user and password end up in it. With Port 1521 the address part reads "(PORT=1521)".
            return "Data Source=(DESCRIPTION=(ADDRESS_LIST=(ADDRESS=(PROTOCOL=TCP)(HOST=" + ServerName + ")(PORT=" + Conversions.ToString(Port) + "))) (CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME=" + SID + ")));User Id=" + UserID + ";Password=" + Password + ";";

        }
        /// <summary>
        /// Crea la cadena de conexion a base Oracle tomando como parametros los que se configuraron en el
        /// objeto de configuracion.
        /// </summary>
        /// <param name="rConfigObject">Objeto de configuracion con los parametros para la conexion</param>
        public static string PrepareOracleConnectionString(ref ConfigSettingsDatabase rConfigObject)
        {
            ConfigSettingsDatabase Config = rConfigObject;
            // A fixed 60 is passed as the timeout, and the port comes from the configuration
            // object.
            return PrepareOracleConnectionString(Config.OracleServer, Config.OracleUserName, Config.GetDecodePasswordOracle(), Config.OracleSID, 60, Config.OraclePort);
        }
        /// <summary>
        /// Muestra el formulario de configuracion para Oracle.
        /// </summary>
        /// <param name="rConfigObject">Objeto de configuracion con los parametros para la conexion</param>
        /// <returns>
        /// DialogResult.OK = Configuracion guardada satisfactoriamente.
        /// DialogResult.No = El usuario detuvo el proceso (error al ingresar datos).
        /// DialogResult.Cancel = El usuario cancelo el proceso.
        /// </returns>
        public static DialogResult ShowOracleConnectionConfig(ref ConfigSettingsDatabase rConfigObject)
        {
            frmSettingsOracle frmConfigOracle = new frmSettingsOracle(ref rConfigObject);
            using (frmConfigOracle)
                return frmConfigOracle.ShowDialog();
        }
        /// <summary>
        /// Despliega un formulario para configurar los parametros de conexion con el gestor Oracle
        /// </summary>
        /// <returns>
        /// DialogResult.OK = Configuracion guardada satisfactoriamente.
        /// DialogResult.No = El usuario detuvo el proceso (error al ingresar datos).
        /// DialogResult.Cancel = El usuario cancelo el proceso.
        /// </returns>
        /// <remarks>
        /// Antes de mostrarse el formulario, la variable miembro <see cref="Config"/> DEBE tener instanciado
        /// un objeto con datos de configuracion de base de datos.
        /// </remarks>
        public DialogResult ShowDialogOracle()
        {
            frmSettingsOracle frmConfigOracle = new frmSettingsOracle(ref Config);
            // Same forwarding as ShowDialogSQL; the static Oracle variant leaves the form's event
            // without a handler.
            frmConfigOracle.QueryTesting += QueryTesting_Form;
            using (frmConfigOracle)
                return frmConfigOracle.ShowDialog();
        }
        #endregion
        #region  Private Methods 
        private void QueryTesting_Form(object Connection, ref string Message)
        {
            // Connection is a local copy here, so if a subscriber replaces the object, the form
            // never sees the new one; only changes to Message get back to the form. With no
            // subscribers, Message is left unchanged.
            QueryTesting?.Invoke(ref Connection, ref Message);
        }
        #endregion
    }
}
