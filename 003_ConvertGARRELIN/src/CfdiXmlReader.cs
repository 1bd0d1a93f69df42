/*
 * Reads CFDI payroll XML files into public string fields and three string arrays, which callers
 * read after each call. LeerXMl loads a file into the shared XmlDocument, sets a flag from the
 * root's version attribute and nomina namespace, and combines that flag with the tipoXMLS setting
 * to pick NOMINA, NOMINA12 or NOMINA12_Ver3. The chosen reader copies attribute values into the
 * fields. NOMINA12 reads the comprobante list that LeerXMl stores, so it only works right after
 * that load. Readers overwrite fields rather than clearing them, so a value missing from a new
 * file keeps what an earlier call stored. verificarXML and Validador reload the same document on
 * their own.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using MetroFramework;
using System.Data;
using System.Management;

namespace ConvertGARRELIN
{	
	/// <summary>
	/// Holds one file's values at a time. Each public field is either a string copy of an XML
	/// attribute or a substitute the readers put in for an empty value ("0", "0.00" or "NO
	/// DECLARADO"). Callers read the fields directly once LeerXMl returns.
	/// </summary>
	public class CfdiXmlReader
	{
		#region Variables
		
		/// <summary>
		/// Shared by every method; each Load replaces the tree, so the readers see only the file
		/// loaded last.
		/// </summary>
		private XmlDocument xDoc;
		/// <summary>
		/// Root elements found by LeerXMl. NOMINA12 reads from this list instead of querying again,
		/// so it depends on LeerXMl having just loaded the same file.
		/// </summary>
		private XmlNodeList comprobante;
		
		/// <summary>
		/// Full path given to the reader that ran. It is set only when one of the three readers
		/// runs, so a file that matches no reader leaves the previous file's path here.
		/// </summary>
		public string fileName;
		/// <summary>
		/// Path with the directory stripped by Path.GetFileName, e.g. dir\a.xml gives a.xml.
		/// </summary>
		public string fileNameShort;
		public string correo;
		/// <summary>
		/// Receptor name and RFC. Validador also writes these two fields.
		/// </summary>
		public string nNombre;
		public string nRFC;
		/// <summary>
		/// Concept values. When a file has several cfdi:Concepto elements, each reader keeps only
		/// the last one's attributes.
		/// </summary>
		public string nImporte;
		public string nValorUnitario;
		public string nDescripcion;
		public string nUnidad;
		public string nCantidad;
		/// <summary>
		/// Root attributes. The 3.2 readers fill them from lowercase names and NOMINA12_Ver3 fills
		/// them from capitalized names.
		/// </summary>
		public string tipoDeComprobante;
		public string metodoDePago;
		public string total;
		public string moneda;
		public string descuento;
		public string subTotal;
		public string certificado;
		public string noCertificado;
		public string formaDePago;
		public string sello;
		public string fecha;
		public string LugarExpedicion;
		public string version;		
		
		/// <summary>
		/// Only NOMINA writes this field and the ones after it down to impuestoRetencion. After a
		/// NOMINA12 or NOMINA12_Ver3 read they still hold the constructor's empty string or the
		/// last NOMINA file's values.
		/// </summary>
		public string motivoDescuento;
		public string condicionesDePago;		
		public string folio;
		public string xsischemaLocation;
		public string xmlnsnomina;
		public string xmlnsxsi;
		public string xmlnscfdi;
		public string noIdentificacion;
		public string codigoPostal;		
		public string pais;
		public string estado;
		public string municipio;
		public string colonia;
		public string noExterior;		
		public string calle;
		public string importeRetencion;
		public string impuestoRetencion;
		/// <summary>
		/// emisorRegimenFiscal comes from a cfdi:RegimenFiscal child in the 3.2 readers and from an
		/// attribute on cfdi:Emisor in NOMINA12_Ver3.
		/// </summary>
		public string emisorNombre;
		public string emisorRfc;
		public string emisorRegimenFiscal;		
		/// <summary>
		/// Timbre values come from a tfd:TimbreFiscalDigital element found anywhere under the root;
		/// with several, the last one's values remain.
		/// </summary>
		public string selloSat;
		public string noCertificadoSAT;
		public string selloCFD;
		public string FechaTimbrado;
		public string UUID;
		public string timbreVersion;
		
		/// <summary>
		/// Nomina totals. Every reader that fills them turns an empty attribute into "0", so after
		/// a nomina element has been found they are never empty.
		/// </summary>
		public string TotalOtrosPagos;
		public string TotalDeducciones;
		public string TotalPercepciones;
		public string NumDiasPagados;
		public string FechaFinalPago;
		public string FechaInicialPago;
		public string FechaPago;
		public string TipoNomina;
		public string nominaVersion;
		
		/// <summary>
		/// Only the nomina12 readers write nominaEmisorRegPat. The rest of this group comes from
		/// nomina12:Receptor in those readers and from attributes on nomina:Nomina in NOMINA.
		/// </summary>
		public string nominaEmisorRegPat;
		public string ClaveEntFed;
		public string SalarioDiarioIntegrado;
		public string SalarioBaseCotApor;
		public string PeriodicidadPago;
		public string RiesgoPuesto;
		public string Puesto;
		public string Departamento;
		public string NumEmpleado;
		public string TipoRegimen;
		public string TipoJornada;
		public string Sindicalizado;
		public string TipoContrato;
		public string Antiguedad;
		public string FechaInicioRelLaboral;
		public string NumSeguridadSocial;
		public string Curp;
		
		/// <summary>
		/// Percepciones totals. NOMINA never writes TotalSueldos, and it sets TotalExento and
		/// TotalGravado to "0" when it finds no nomina:TotalSueldos element.
		/// </summary>
		public string TotalExento;
		public string TotalGravado;
		public string TotalSueldos;
		
		/// <summary>
		/// TotalImpuestosRetenidos comes from nomina12:Deducciones in the nomina12 readers but from
		/// totalImpuestosRetenidos on cfdi:Impuestos in NOMINA.
		/// </summary>
		public string TotalOtrasDeducciones;
		public string TotalImpuestosRetenidos;
		
		/// <summary>
		/// One row per Percepcion in document order. Columns 0 to 4 are ImporteGravado,
		/// TipoPercepcion, Clave, Concepto and ImporteExento. The array is null until a reader
		/// allocates it.
		/// </summary>
		public string[,] arrPercepcion;
		/// <summary>
		/// Columns are Clave, Concepto, amount and TipoDeduccion. The amount is the Importe
		/// attribute in the nomina12 readers and ImporteGravado in NOMINA.
		/// </summary>
		public string[,] arrDeduccion;
		/// <summary>
		/// Columns are Clave, Concepto, Importe, TipoOtroPago and SubsidioCausado. Only the
		/// nomina12 readers write this array, and column 4 stays null for an OtroPago without a
		/// SubsidioEmpleado child.
		/// </summary>
		public string[,] arrOtroPagos;
		#endregion
		
		private DataTable tablaDatos;
		/// <summary>
		/// Loads the file and, when tipo is 1, copies the receptor nombre and rfc into nNombre and
		/// nRFC for each root that has a lowercase version attribute. Any other tipo loads the
		/// document and changes no field. Load and parse errors are not caught here and reach the
		/// caller. Because it reloads xDoc, the document LeerXMl loaded is replaced.
		/// </summary>
		public void Validador(string ruta, int tipo, string valor1, string valor2) {
			xDoc.Load(ruta);
			// GetElementsByTagName matches the qualified name exactly as written, prefix included,
			// so the root is looked up with the cfdi: prefix the files carry.
			XmlNodeList xml_comprobante = xDoc.GetElementsByTagName("cfdi:Comprobante");
			// GetElementsByTagName matches attribute names by exact case, so a root carrying only
			// Version skips the receptor read.
			foreach (XmlElement NodoComprobante in xml_comprobante) {
				if (NodoComprobante.HasAttribute("version")) {
					if (tipo == 1) { 
						// Searches under the first root rather than NodoComprobante. With several
						// receptors the loop leaves the last one's values.
						XmlNodeList xml_Receptor = ((XmlElement)xml_comprobante[0]).GetElementsByTagName("cfdi:Receptor");
						foreach (XmlElement NodoReceptor in xml_Receptor) {
							nNombre = NodoReceptor.GetAttribute("nombre");
							nRFC = NodoReceptor.GetAttribute("rfc");
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Returns false when any cfdi:Comprobante lacks a lowercase version attribute or has it
		/// empty, since GetAttribute gives an empty string for a missing attribute. A root carrying
		/// only Version, which LeerXMl accepts, therefore returns false here. A file with no
		/// cfdi:Comprobante returns true because the loop never runs.
		/// </summary>
		public bool verificarXML(string ruta){
			try{
				xDoc.Load(ruta);
				XmlNodeList xml_comprobante = xDoc.GetElementsByTagName("cfdi:Comprobante");
				
				foreach (XmlElement x_comprobante in xml_comprobante) {
					if(x_comprobante.GetAttribute("version")==""){
						return false;
					}
				}				
				return true;
			}catch(Exception ex){
				// Load or parse errors show their message to the user and then give false, the
				// same result as a missing version.
				MessageBox.Show(ex.Message);
				return false;
			}
		}
		/// <summary>
		/// Chooses which reader to run from the stored tipoXMLS setting together with the
		/// isTimbrado flag. With any other setting value, a flag that does not match the setting,
		/// or a file that fails to load, no fields are filled and none are reset.
		/// </summary>
		public void LeerXMl(string ruta)
		{
			// Stays false when the file has no cfdi:Comprobante. Under the NOMINA setting that
			// sends the file to NOMINA, which then sets only the file names because it finds no
			// root.
			bool isTimbrado = false;            
            try
            {
                // Loading first replaces the shared document that each reader below queries.
                xDoc.Load(ruta);
                // Stored in the comprobante field because NOMINA12 iterates it without querying
                // again.
                comprobante = xDoc.GetElementsByTagName("cfdi:Comprobante");

                // With more than one root element, the last one decides the flag.
                foreach (XmlElement x_comprobante in comprobante)
                {
                    // A version attribute (lowercase in 3.2, Version in 3.3) sets the flag, and the
                    // check below then clears it when the older nomina namespace is declared on the
                    // same element. Those older files therefore reach NOMINA only when the setting
                    // is "NOMINA".
                    if (x_comprobante.HasAttribute("version") || x_comprobante.HasAttribute("Version"))
                    {
                        isTimbrado = true;
                    }
                    if (x_comprobante.HasAttribute("xmlns:nomina"))
                    {
                        isTimbrado = false;
                    }
                }
            }catch(Exception){
            	// A file that does not load fills nothing, so no reader pairs its name with the
            	// previous file's values.
            	return;
            }
                        
			// Each check compares the setting exactly, case included, and a setting can equal at
			// most one of these strings, so at most one reader runs. Example: a 3.3 file with
			// Version and no xmlns:nomina sets the flag to true. Under NOMINA12_Ver3 it goes to
			// NOMINA12_Ver3. Under NOMINA12 it goes to NOMINA12, which reads lowercase names and
			// so stores mostly empty strings for it.
			if(isTimbrado==true && Properties.Settings.Default.tipoXMLS.Equals("NOMINA12")){
				// The try above covers only loading. Exceptions from the readers, such as a
				// NullReferenceException when a required element is missing, reach the caller and
				// leave the fields partly overwritten.
				NOMINA12(ruta);
			}
			if(isTimbrado==false &&  Properties.Settings.Default.tipoXMLS.Equals("NOMINA")){
				NOMINA(ruta);
			}
			
			if(isTimbrado==true && Properties.Settings.Default.tipoXMLS.Equals("NOMINA12_Ver3")){
				NOMINA12_Ver3(ruta);
			}
		}
		
		/// <summary>
		/// Reads a 3.2 file with the nomina12 complement. It takes lowercase root attributes and
		/// the emisor regimen from a child element, then walks the root, emisor, receptor,
		/// concepts, timbre, the nomina block and its lists. cfdi:Emisor, cfdi:Conceptos,
		/// nomina12:Nomina and nomina12:Percepciones are required. If one is missing, the [0]
		/// indexer returns null and the next call throws NullReferenceException. Deducciones and
		/// OtrosPagos may be absent and then leave arrays with zero rows.
		/// </summary>
		private void NOMINA12(string ruta)
		{
			fileName = ruta;			
			fileNameShort = Path.GetFileName(ruta);
			// Iterates the list LeerXMl stored; with one root this runs once.
			foreach (XmlElement NodoComprobante in comprobante)
			{
				tipoDeComprobante = NodoComprobante.GetAttribute("tipoDeComprobante");				
				metodoDePago = NodoComprobante.GetAttribute("metodoDePago"); 
				total = NodoComprobante.GetAttribute("total"); 
				// Attribute names are case-sensitive. Moneda and LugarExpedicion are read
				// capitalized here while the other root attributes are lowercase.
				moneda = NodoComprobante.GetAttribute("Moneda"); 
				descuento = NodoComprobante.GetAttribute("descuento"); 
				subTotal = NodoComprobante.GetAttribute("subTotal"); 
				certificado = NodoComprobante.GetAttribute("certificado"); 
				noCertificado = NodoComprobante.GetAttribute("noCertificado"); 
				formaDePago = NodoComprobante.GetAttribute("formaDePago"); 
				sello = NodoComprobante.GetAttribute("sello"); 
				fecha = NodoComprobante.GetAttribute("fecha"); 
				LugarExpedicion = NodoComprobante.GetAttribute("LugarExpedicion"); 
				version = NodoComprobante.GetAttribute("version"); 
			}
					
			// GetElementsByTagName searches all descendants, not only direct children, so
			// cfdi:Emisor is found wherever it sits under the root.
			XmlNodeList xml_Emisor = ((XmlElement)comprobante[0]).GetElementsByTagName("cfdi:Emisor");			
			foreach (XmlElement NodoEmisor in xml_Emisor)
			{
				emisorNombre = NodoEmisor.GetAttribute("nombre");				
				emisorRfc = NodoEmisor.GetAttribute("rfc");
			}
			
			// Requires at least one cfdi:Emisor. With none, xml_Emisor[0] is null and this line
			// throws.
			XmlNodeList xml_RegimenFiscal = ((XmlElement)xml_Emisor[0]).GetElementsByTagName("cfdi:RegimenFiscal");
			foreach (XmlElement NodoRegimenFiscal in xml_RegimenFiscal)
			{
				emisorRegimenFiscal = NodoRegimenFiscal.GetAttribute("Regimen");
			}
			
			XmlNodeList xml_Receptor = ((XmlElement)comprobante[0]).GetElementsByTagName("cfdi:Receptor");
			foreach (XmlElement NodoReceptor in xml_Receptor)
			{
				nNombre = NodoReceptor.GetAttribute("nombre");
				nRFC = NodoReceptor.GetAttribute("rfc");
			}
			
			// Requires cfdi:Conceptos. Each Concepto overwrites the n* fields, so with three
			// concepts the third one's importe and descripcion remain.
			XmlNodeList xml_Conceptos = ((XmlElement)comprobante[0]).GetElementsByTagName("cfdi:Conceptos");
			XmlNodeList xml_Concepto = ((XmlElement)xml_Conceptos[0]).GetElementsByTagName("cfdi:Concepto");
			
			foreach (XmlElement NodoConcepto in xml_Concepto)
			{
				nImporte = NodoConcepto.GetAttribute("importe");
				nValorUnitario = NodoConcepto.GetAttribute("valorUnitario");
				nDescripcion = NodoConcepto.GetAttribute("descripcion");
				nUnidad = NodoConcepto.GetAttribute("unidad");
				nCantidad = NodoConcepto.GetAttribute("cantidad");
			}
			XmlNodeList xml_Complemento = ((XmlElement)comprobante[0]).GetElementsByTagName("cfdi:Complemento");
			// Searched from the root, so the timbre is found whether or not it sits inside
			// cfdi:Complemento.
			XmlNodeList xml_TimbreFiscalDigital = ((XmlElement)comprobante[0]).GetElementsByTagName("tfd:TimbreFiscalDigital");
			
			foreach (XmlElement NodoTimbre in xml_TimbreFiscalDigital)
			{
				selloSat = NodoTimbre.GetAttribute("selloSAT");
				noCertificadoSAT = NodoTimbre.GetAttribute("noCertificadoSAT");
				selloCFD = NodoTimbre.GetAttribute("selloCFD");
				FechaTimbrado = NodoTimbre.GetAttribute("FechaTimbrado");
				UUID = NodoTimbre.GetAttribute("UUID");
				timbreVersion = NodoTimbre.GetAttribute("version");
			}
			
			// The nomina12 prefix must match exactly. A file whose nomina elements use another
			// prefix finds nothing here and throws at the Emisor lookup below.
			XmlNodeList xml_Nomina = ((XmlElement)comprobante[0]).GetElementsByTagName("nomina12:Nomina");
			foreach (XmlElement NodoNomina in xml_Nomina)
			{
				TotalOtrosPagos = NodoNomina.GetAttribute("TotalOtrosPagos");
				// An absent or empty total becomes "0"; e.g. a file without TotalOtrosPagos stores
				// "0", not an empty string.
				if(TotalOtrosPagos=="") TotalOtrosPagos = "0";
				TotalDeducciones = NodoNomina.GetAttribute("TotalDeducciones");
				if(TotalDeducciones=="") TotalDeducciones = "0";
				TotalPercepciones = NodoNomina.GetAttribute("TotalPercepciones");
				if(TotalPercepciones=="") TotalPercepciones = "0";
				NumDiasPagados = NodoNomina.GetAttribute("NumDiasPagados");
				FechaFinalPago = NodoNomina.GetAttribute("FechaFinalPago");
				FechaInicialPago = NodoNomina.GetAttribute("FechaInicialPago");
				FechaPago = NodoNomina.GetAttribute("FechaPago");
				TipoNomina = NodoNomina.GetAttribute("TipoNomina");
				nominaVersion = NodoNomina.GetAttribute("Version");
			}
			
			// Searching under the nomina element with the nomina12 prefix keeps this lookup from
			// matching cfdi:Emisor.
			XmlNodeList xml_nEmisor = ((XmlElement)xml_Nomina[0]).GetElementsByTagName("nomina12:Emisor");
			foreach (XmlElement NodoEmisorNomina in xml_nEmisor)
			{
				nominaEmisorRegPat = NodoEmisorNomina.GetAttribute("RegistroPatronal");
			}
			
			XmlNodeList xml_nReceptor = ((XmlElement)xml_Nomina[0]).GetElementsByTagName("nomina12:Receptor");
			foreach (XmlElement NodoReceptornomina in xml_nReceptor)
			{
				ClaveEntFed = NodoReceptornomina.GetAttribute("ClaveEntFed");
				SalarioDiarioIntegrado = NodoReceptornomina.GetAttribute("SalarioDiarioIntegrado");
				SalarioBaseCotApor = NodoReceptornomina.GetAttribute("SalarioBaseCotApor");
				PeriodicidadPago = NodoReceptornomina.GetAttribute("PeriodicidadPago");
				RiesgoPuesto = NodoReceptornomina.GetAttribute("RiesgoPuesto");
				Puesto = NodoReceptornomina.GetAttribute("Puesto");
				Departamento = NodoReceptornomina.GetAttribute("Departamento");
				NumEmpleado = NodoReceptornomina.GetAttribute("NumEmpleado");
				TipoRegimen = NodoReceptornomina.GetAttribute("TipoRegimen");
				TipoJornada = NodoReceptornomina.GetAttribute("TipoJornada");
				Sindicalizado = NodoReceptornomina.GetAttribute("Sindicalizado");
				TipoContrato = NodoReceptornomina.GetAttribute("TipoContrato");
				// This reads the attribute name spelled with ü, as nomina 1.2 writes it.
				Antiguedad = NodoReceptornomina.GetAttribute("Antigüedad");
				FechaInicioRelLaboral = NodoReceptornomina.GetAttribute("FechaInicioRelLaboral");
				NumSeguridadSocial = NodoReceptornomina.GetAttribute("NumSeguridadSocial");
				Curp = NodoReceptornomina.GetAttribute("Curp");
			}
			
			// Percepciones is required: without it, xml_nPercepciones[0] is null and the
			// Percepcion lookup below throws.
			XmlNodeList xml_nPercepciones = ((XmlElement)xml_Nomina[0]).GetElementsByTagName("nomina12:Percepciones");
			foreach (XmlElement NodoPercepciones in xml_nPercepciones)
			{
				TotalExento	= NodoPercepciones.GetAttribute("TotalExento");
				if(TotalExento=="") TotalExento = "0";
				TotalGravado	= NodoPercepciones.GetAttribute("TotalGravado");
				if(TotalGravado=="") TotalGravado = "0";
				TotalSueldos = NodoPercepciones.GetAttribute("TotalSueldos");
				if(TotalSueldos=="") TotalSueldos = "0";
				
			}
			
			// Names are matched exactly, so nomina12:Percepcion does not also pick up the
			// Percepciones container. The array is sized from the count, which keeps i in bounds;
			// e.g. three Percepcion elements give a 3x5 array filled in rows 0, 1 and 2.
			XmlNodeList xml_nPercepcion = ((XmlElement)xml_nPercepciones[0]).GetElementsByTagName("nomina12:Percepcion");
			arrPercepcion = new string[xml_nPercepcion.Count,5];
			int i = 0;
			foreach (XmlElement NodoPercepcion in xml_nPercepcion)
			{
				arrPercepcion[i,0] = NodoPercepcion.GetAttribute("ImporteGravado");
				arrPercepcion[i,1] = NodoPercepcion.GetAttribute("TipoPercepcion");
				arrPercepcion[i,2] = NodoPercepcion.GetAttribute("Clave");
				arrPercepcion[i,3] = NodoPercepcion.GetAttribute("Concepto");
				arrPercepcion[i,4] = NodoPercepcion.GetAttribute("ImporteExento");
				i++;
			}
			
			// Optional. With no Deducciones the loop does not run, and TotalOtrasDeducciones and
			// TotalImpuestosRetenidos keep the previous file's values.
			XmlNodeList xml_nDeducciones = ((XmlElement)xml_Nomina[0]).GetElementsByTagName("nomina12:Deducciones");
			foreach (XmlElement NodoDeducciones in xml_nDeducciones)
			{
				TotalOtrasDeducciones	= NodoDeducciones.GetAttribute("TotalOtrasDeducciones");
				if(TotalOtrasDeducciones=="") TotalOtrasDeducciones = "0";
				TotalImpuestosRetenidos	= NodoDeducciones.GetAttribute("TotalImpuestosRetenidos");
				if(TotalImpuestosRetenidos=="") TotalImpuestosRetenidos = "0";
			}
			
			// Searched directly under the nomina element, so a file without Deducciones gets a 0x4
			// array rather than an exception.
			XmlNodeList xml_nDeduccion = ((XmlElement)xml_Nomina[0]).GetElementsByTagName("nomina12:Deduccion");
			arrDeduccion = new string[xml_nDeduccion.Count,4];
			i = 0;
			foreach (XmlElement NodoDeduccion in xml_nDeduccion)
			{
				arrDeduccion[i,0] = NodoDeduccion.GetAttribute("Clave");
				arrDeduccion[i,1] = NodoDeduccion.GetAttribute("Concepto");
				arrDeduccion[i,2] = NodoDeduccion.GetAttribute("Importe");
				arrDeduccion[i,3] = NodoDeduccion.GetAttribute("TipoDeduccion");
				i++;
			}
			
			XmlNodeList xml_OtrosPagos = ((XmlElement)xml_Nomina[0]).GetElementsByTagName("nomina12:OtrosPagos");
			// OtroPago is looked up directly under the nomina element, so no OtrosPagos container
			// is needed, and no matches give a 0x5 array.
			XmlNodeList xml_nOtroPago = ((XmlElement)xml_Nomina[0]).GetElementsByTagName("nomina12:OtroPago");
			arrOtroPagos = new string[xml_nOtroPago.Count,5];
			i = 0;
			foreach (XmlElement NodoOtroPago in xml_nOtroPago)
			{
				arrOtroPagos[i,0] = NodoOtroPago.GetAttribute("Clave");
				arrOtroPagos[i,1] = NodoOtroPago.GetAttribute("Concepto");
				arrOtroPagos[i,2] = NodoOtroPago.GetAttribute("Importe");
				arrOtroPagos[i,3] = NodoOtroPago.GetAttribute("TipoOtroPago");
				// Only SubsidioEmpleado elements inside this OtroPago are searched, so each row
				// gets its own subsidy.
				XmlNodeList xml_nSubsidioEmpleado = ((XmlElement)NodoOtroPago).GetElementsByTagName("nomina12:SubsidioEmpleado");
				foreach (XmlElement NodoSubsidio in xml_nSubsidioEmpleado)
				{
					arrOtroPagos[i,4] = NodoSubsidio.GetAttribute("SubsidioCausado");
					// An empty SubsidioCausado becomes "0.00", unlike the "0" used for the totals.
					// An OtroPago without a SubsidioEmpleado child leaves column 4 null.
					if(arrOtroPagos[i,4]=="") arrOtroPagos[i,4] = "0.00";
				}					
				i++;
			}
		}
		
		/// <summary>
		/// Reads a 3.3 file with the nomina12 complement, where root, emisor, receptor, concept and
		/// timbre attributes are capitalized. The steps and array layouts match NOMINA12 except for
		/// those names, the emisor regimen being an attribute, and the nomina block being looked up
		/// under the first cfdi:Complemento. It queries the root again instead of using the
		/// comprobante field. A missing Emisor is tolerated, but a missing Conceptos, Complemento,
		/// Nomina or Percepciones throws NullReferenceException.
		/// </summary>
		private void NOMINA12_Ver3(string ruta)
		{
			fileName = ruta;			
			fileNameShort = Path.GetFileName(ruta);
			// These are the same elements the comprobante field holds, taken again from xDoc.
			XmlNodeList xml_comprobante = xDoc.GetElementsByTagName("cfdi:Comprobante");
			foreach (XmlElement NodoComprobante in xml_comprobante)
			{
				tipoDeComprobante = NodoComprobante.GetAttribute("TipoDeComprobante");				
				metodoDePago = NodoComprobante.GetAttribute("MetodoPago"); 
				total = NodoComprobante.GetAttribute("Total"); 
				moneda = NodoComprobante.GetAttribute("Moneda"); 
				descuento = NodoComprobante.GetAttribute("Descuento"); 
				subTotal = NodoComprobante.GetAttribute("SubTotal"); 
				certificado = NodoComprobante.GetAttribute("Certificado"); 
				noCertificado = NodoComprobante.GetAttribute("NoCertificado"); 
				formaDePago = NodoComprobante.GetAttribute("FormaPago"); 
				sello = NodoComprobante.GetAttribute("Sello"); 
				fecha = NodoComprobante.GetAttribute("Fecha"); 
				LugarExpedicion = NodoComprobante.GetAttribute("LugarExpedicion"); 
				version = NodoComprobante.GetAttribute("Version"); 
			}
					
			XmlNodeList xml_Emisor = ((XmlElement)xml_comprobante[0]).GetElementsByTagName("cfdi:Emisor");			
			foreach (XmlElement NodoEmisor in xml_Emisor)
			{
				emisorNombre = NodoEmisor.GetAttribute("Nombre");				
				emisorRfc = NodoEmisor.GetAttribute("Rfc");
				// Here the regimen is an attribute of cfdi:Emisor, so no cfdi:RegimenFiscal child
				// is read.
				emisorRegimenFiscal = NodoEmisor.GetAttribute("RegimenFiscal");
			}
			
			XmlNodeList xml_Receptor = ((XmlElement)xml_comprobante[0]).GetElementsByTagName("cfdi:Receptor");
			foreach (XmlElement NodoReceptor in xml_Receptor)
			{
				nNombre = NodoReceptor.GetAttribute("Nombre");
				nRFC = NodoReceptor.GetAttribute("Rfc");
			}
			
			XmlNodeList xml_Conceptos = ((XmlElement)xml_comprobante[0]).GetElementsByTagName("cfdi:Conceptos");
			// Requires cfdi:Conceptos; as in NOMINA12, the last Concepto's values remain.
			XmlNodeList xml_Concepto = ((XmlElement)xml_Conceptos[0]).GetElementsByTagName("cfdi:Concepto");
			
			foreach (XmlElement NodoConcepto in xml_Concepto)
			{
				nImporte = NodoConcepto.GetAttribute("Importe");
				nValorUnitario = NodoConcepto.GetAttribute("ValorUnitario");
				nDescripcion = NodoConcepto.GetAttribute("Descripcion");
				nUnidad = NodoConcepto.GetAttribute("Unidad");
				nCantidad = NodoConcepto.GetAttribute("Cantidad");
			}
			XmlNodeList xml_Complemento = ((XmlElement)xml_comprobante[0]).GetElementsByTagName("cfdi:Complemento");
			// Searched from the root, like the 3.2 reader, with capitalized attribute names below.
			XmlNodeList xml_TimbreFiscalDigital = ((XmlElement)xml_comprobante[0]).GetElementsByTagName("tfd:TimbreFiscalDigital");
			
			foreach (XmlElement NodoTimbre in xml_TimbreFiscalDigital)
			{
				selloSat = NodoTimbre.GetAttribute("SelloSAT");
				noCertificadoSAT = NodoTimbre.GetAttribute("NoCertificadoSAT");
				selloCFD = NodoTimbre.GetAttribute("SelloCFD");
				FechaTimbrado = NodoTimbre.GetAttribute("FechaTimbrado");
				UUID = NodoTimbre.GetAttribute("UUID");
				timbreVersion = NodoTimbre.GetAttribute("Version");
			}
			
			// Unlike NOMINA12, the nomina element is sought only inside the first
			// cfdi:Complemento, and a file without a Complemento throws here.
			XmlNodeList xml_Nomina = ((XmlElement)xml_Complemento[0]).GetElementsByTagName("nomina12:Nomina");
			foreach (XmlElement NodoNomina in xml_Nomina)
			{
				TotalOtrosPagos = NodoNomina.GetAttribute("TotalOtrosPagos");
				// Same rule as NOMINA12: an empty or absent total is stored as "0".
				if(TotalOtrosPagos=="") TotalOtrosPagos = "0";
				TotalDeducciones = NodoNomina.GetAttribute("TotalDeducciones");
				if(TotalDeducciones=="") TotalDeducciones = "0";
				TotalPercepciones = NodoNomina.GetAttribute("TotalPercepciones");
				if(TotalPercepciones=="") TotalPercepciones = "0";
				NumDiasPagados = NodoNomina.GetAttribute("NumDiasPagados");
				FechaFinalPago = NodoNomina.GetAttribute("FechaFinalPago");
				FechaInicialPago = NodoNomina.GetAttribute("FechaInicialPago");
				FechaPago = NodoNomina.GetAttribute("FechaPago");
				TipoNomina = NodoNomina.GetAttribute("TipoNomina");
				nominaVersion = NodoNomina.GetAttribute("Version");
			}
			
			XmlNodeList xml_nEmisor = ((XmlElement)xml_Nomina[0]).GetElementsByTagName("nomina12:Emisor");
			foreach (XmlElement NodoEmisorNomina in xml_nEmisor)
			{
				nominaEmisorRegPat = NodoEmisorNomina.GetAttribute("RegistroPatronal");
			}
			
			XmlNodeList xml_nReceptor = ((XmlElement)xml_Nomina[0]).GetElementsByTagName("nomina12:Receptor");
			foreach (XmlElement NodoReceptornomina in xml_nReceptor)
			{
				ClaveEntFed = NodoReceptornomina.GetAttribute("ClaveEntFed");
				SalarioDiarioIntegrado = NodoReceptornomina.GetAttribute("SalarioDiarioIntegrado");
				SalarioBaseCotApor = NodoReceptornomina.GetAttribute("SalarioBaseCotApor");
				PeriodicidadPago = NodoReceptornomina.GetAttribute("PeriodicidadPago");
				RiesgoPuesto = NodoReceptornomina.GetAttribute("RiesgoPuesto");
				Puesto = NodoReceptornomina.GetAttribute("Puesto");
				Departamento = NodoReceptornomina.GetAttribute("Departamento");
				NumEmpleado = NodoReceptornomina.GetAttribute("NumEmpleado");
				TipoRegimen = NodoReceptornomina.GetAttribute("TipoRegimen");
				TipoJornada = NodoReceptornomina.GetAttribute("TipoJornada");
				Sindicalizado = NodoReceptornomina.GetAttribute("Sindicalizado");
				TipoContrato = NodoReceptornomina.GetAttribute("TipoContrato");
				// Same ü spelling as in NOMINA12, for the same reason.
				Antiguedad = NodoReceptornomina.GetAttribute("Antigüedad");
				FechaInicioRelLaboral = NodoReceptornomina.GetAttribute("FechaInicioRelLaboral");
				NumSeguridadSocial = NodoReceptornomina.GetAttribute("NumSeguridadSocial");
				Curp = NodoReceptornomina.GetAttribute("Curp");
			}
			
			XmlNodeList xml_nPercepciones = ((XmlElement)xml_Nomina[0]).GetElementsByTagName("nomina12:Percepciones");
			foreach (XmlElement NodoPercepciones in xml_nPercepciones)
			{
				TotalExento	= NodoPercepciones.GetAttribute("TotalExento");
				if(TotalExento=="") TotalExento = "0";
				TotalGravado	= NodoPercepciones.GetAttribute("TotalGravado");
				if(TotalGravado=="") TotalGravado = "0";
				TotalSueldos = NodoPercepciones.GetAttribute("TotalSueldos");
				if(TotalSueldos=="") TotalSueldos = "0";
				
			}
			
			// Requires Percepciones; with none, the indexer gives null and this line throws.
			XmlNodeList xml_nPercepcion = ((XmlElement)xml_nPercepciones[0]).GetElementsByTagName("nomina12:Percepcion");
			arrPercepcion = new string[xml_nPercepcion.Count,5];
			int i = 0;
			foreach (XmlElement NodoPercepcion in xml_nPercepcion)
			{
				arrPercepcion[i,0] = NodoPercepcion.GetAttribute("ImporteGravado");
				arrPercepcion[i,1] = NodoPercepcion.GetAttribute("TipoPercepcion");
				arrPercepcion[i,2] = NodoPercepcion.GetAttribute("Clave");
				arrPercepcion[i,3] = NodoPercepcion.GetAttribute("Concepto");
				arrPercepcion[i,4] = NodoPercepcion.GetAttribute("ImporteExento");
				i++;
			}
			
			XmlNodeList xml_nDeducciones = ((XmlElement)xml_Nomina[0]).GetElementsByTagName("nomina12:Deducciones");
			foreach (XmlElement NodoDeducciones in xml_nDeducciones)
			{
				TotalOtrasDeducciones	= NodoDeducciones.GetAttribute("TotalOtrasDeducciones");
				if(TotalOtrasDeducciones=="") TotalOtrasDeducciones = "0";
				TotalImpuestosRetenidos	= NodoDeducciones.GetAttribute("TotalImpuestosRetenidos");
				if(TotalImpuestosRetenidos=="") TotalImpuestosRetenidos = "0";
			}
			
			XmlNodeList xml_nDeduccion = ((XmlElement)xml_Nomina[0]).GetElementsByTagName("nomina12:Deduccion");
			// The deduction count sizes the array, so a file without deductions gets zero rows.
			arrDeduccion = new string[xml_nDeduccion.Count,4];
			i = 0;
			foreach (XmlElement NodoDeduccion in xml_nDeduccion)
			{
				arrDeduccion[i,0] = NodoDeduccion.GetAttribute("Clave");
				arrDeduccion[i,1] = NodoDeduccion.GetAttribute("Concepto");
				arrDeduccion[i,2] = NodoDeduccion.GetAttribute("Importe");
				arrDeduccion[i,3] = NodoDeduccion.GetAttribute("TipoDeduccion");
				i++;
			}
			
			XmlNodeList xml_OtrosPagos = ((XmlElement)xml_Nomina[0]).GetElementsByTagName("nomina12:OtrosPagos");
			XmlNodeList xml_nOtroPago = ((XmlElement)xml_Nomina[0]).GetElementsByTagName("nomina12:OtroPago");
			// Sized from the OtroPago count, and each row's column 4 is filled only from its own
			// SubsidioEmpleado child.
			arrOtroPagos = new string[xml_nOtroPago.Count,5];
			i = 0;
			foreach (XmlElement NodoOtroPago in xml_nOtroPago)
			{
				arrOtroPagos[i,0] = NodoOtroPago.GetAttribute("Clave");
				arrOtroPagos[i,1] = NodoOtroPago.GetAttribute("Concepto");
				arrOtroPagos[i,2] = NodoOtroPago.GetAttribute("Importe");
				arrOtroPagos[i,3] = NodoOtroPago.GetAttribute("TipoOtroPago");
				XmlNodeList xml_nSubsidioEmpleado = ((XmlElement)NodoOtroPago).GetElementsByTagName("nomina12:SubsidioEmpleado");
				foreach (XmlElement NodoSubsidio in xml_nSubsidioEmpleado)
				{
					arrOtroPagos[i,4] = NodoSubsidio.GetAttribute("SubsidioCausado");
					if(arrOtroPagos[i,4]=="") arrOtroPagos[i,4] = "0.00";
				}					
				i++;
			}
		}
		
		/// <summary>
		/// Reads a 3.2 file with the older nomina complement, where employee data sit as attributes
		/// on nomina:Nomina rather than in a Receptor child. If no cfdi:Comprobante exists, it sets
		/// only the file names. Past that guard it requires cfdi:Emisor, cfdi:Conceptos,
		/// cfdi:Impuestos with cfdi:Retenciones, and nomina:Nomina, and a missing one throws
		/// through the [0] indexer. It never writes arrOtroPagos, TotalSueldos or
		/// nominaEmisorRegPat, so those keep earlier values.
		/// </summary>
		private void NOMINA(string ruta) 
		{
			fileName = ruta;			
			fileNameShort = Path.GetFileName(ruta);
			XmlNodeList xml_comprobante = xDoc.GetElementsByTagName("cfdi:Comprobante");
			if (xml_comprobante.Count > 0) {
                foreach (XmlElement NodoComprobante in xml_comprobante)
                {
                    certificado = NodoComprobante.GetAttribute("certificado");
                    sello = NodoComprobante.GetAttribute("sello");
                    total = NodoComprobante.GetAttribute("total");
                    descuento = NodoComprobante.GetAttribute("descuento");
                    subTotal = NodoComprobante.GetAttribute("subTotal");
                    metodoDePago = NodoComprobante.GetAttribute("metodoDePago");
                    LugarExpedicion = NodoComprobante.GetAttribute("LugarExpedicion");
                    moneda = NodoComprobante.GetAttribute("Moneda");
                    motivoDescuento = NodoComprobante.GetAttribute("MotivoDescuento");
                    noCertificado = NodoComprobante.GetAttribute("noCertificado");
                    condicionesDePago = NodoComprobante.GetAttribute("CondicionesDePago");
                    formaDePago = NodoComprobante.GetAttribute("formaDePago");
                    tipoDeComprobante = NodoComprobante.GetAttribute("tipoDeComprobante");
                    fecha = NodoComprobante.GetAttribute("fecha");
                    folio = NodoComprobante.GetAttribute("Folio");
                    version = NodoComprobante.GetAttribute("version");
                    // Namespace declarations are read as ordinary attributes. xsischemaLocation is
                    // overwritten later from the timbre.
                    xsischemaLocation = NodoComprobante.GetAttribute("xsi:schemaLocation");
                    xmlnsnomina = NodoComprobante.GetAttribute("xmlns:nomina");
                    xmlnsxsi = NodoComprobante.GetAttribute("xmlns:xsi");
                    xmlnscfdi = NodoComprobante.GetAttribute("xmlns:cfdi");
                }                

                XmlNodeList xml_Emisor = ((XmlElement)xml_comprobante[0]).GetElementsByTagName("cfdi:Emisor");
                foreach (XmlElement NodoEmisor in xml_Emisor)
                {
                    emisorNombre = NodoEmisor.GetAttribute("nombre");
                    emisorRfc = NodoEmisor.GetAttribute("rfc");
                }

                // Requires cfdi:Emisor; the address fields come from its DomicilioFiscal child.
                XmlNodeList xml_DomicilioFiscal = ((XmlElement)xml_Emisor[0]).GetElementsByTagName("cfdi:DomicilioFiscal");
                foreach (XmlElement NodoDomicilio in xml_DomicilioFiscal)
                {
                    codigoPostal = NodoDomicilio.GetAttribute("codigoPostal");
                    pais = NodoDomicilio.GetAttribute("pais");
                    estado = NodoDomicilio.GetAttribute("estado");
                    municipio = NodoDomicilio.GetAttribute("municipio");
                    colonia = NodoDomicilio.GetAttribute("colonia");
                    noExterior = NodoDomicilio.GetAttribute("noExterior");
                    calle = NodoDomicilio.GetAttribute("calle");
                }

                XmlNodeList xml_RegimenFiscal = ((XmlElement)xml_Emisor[0]).GetElementsByTagName("cfdi:RegimenFiscal");
                foreach (XmlElement NodoRegimenFiscal in xml_RegimenFiscal)
                {
                    emisorRegimenFiscal = NodoRegimenFiscal.GetAttribute("Regimen");
                }

                XmlNodeList xml_Receptor = ((XmlElement)xml_comprobante[0]).GetElementsByTagName("cfdi:Receptor");
                foreach (XmlElement NodoReceptor in xml_Receptor)
                {
                    nNombre = NodoReceptor.GetAttribute("nombre");
                    nRFC = NodoReceptor.GetAttribute("rfc");
                }

                XmlNodeList xml_Conceptos = ((XmlElement)xml_comprobante[0]).GetElementsByTagName("cfdi:Conceptos");
                XmlNodeList xml_Concepto = ((XmlElement)xml_Conceptos[0]).GetElementsByTagName("cfdi:Concepto");

                foreach (XmlElement NodoConcepto in xml_Concepto)
                {
                    nImporte = NodoConcepto.GetAttribute("importe");
                    nValorUnitario = NodoConcepto.GetAttribute("valorUnitario");
                    nDescripcion = NodoConcepto.GetAttribute("descripcion");
                    // noIdentificacion is read only by this reader and, like the other n* fields,
                    // keeps the last concept's value.
                    noIdentificacion = NodoConcepto.GetAttribute("noIdentificacion");
                    nUnidad = NodoConcepto.GetAttribute("unidad");
                    nCantidad = NodoConcepto.GetAttribute("cantidad");
                }

                // Searched across all descendants, so with several cfdi:Impuestos elements the
                // last one's totalImpuestosRetenidos remains.
                XmlNodeList xml_impuestos = ((XmlElement)xml_comprobante[0]).GetElementsByTagName("cfdi:Impuestos");

                foreach (XmlElement NodoImpuestos in xml_impuestos)
                {
                    TotalImpuestosRetenidos = NodoImpuestos.GetAttribute("totalImpuestosRetenidos");
                }

                // Requires both cfdi:Impuestos and cfdi:Retenciones; a file lacking either throws
                // here. Only the last Retencion's importe and impuesto are kept.
                XmlNodeList xml_Retenciones = ((XmlElement)xml_impuestos[0]).GetElementsByTagName("cfdi:Retenciones");
                XmlNodeList xml_Retencion = ((XmlElement)xml_Retenciones[0]).GetElementsByTagName("cfdi:Retencion");

                foreach (XmlElement NodoRetencion in xml_Retencion)
                {
                    importeRetencion = NodoRetencion.GetAttribute("importe");
                    impuestoRetencion = NodoRetencion.GetAttribute("impuesto");
                }

                XmlNodeList xml_Complemento = ((XmlElement)xml_comprobante[0]).GetElementsByTagName("cfdi:Complemento");
                // Searched from the root with the nomina prefix. A file using nomina12 elements
                // finds nothing, and the TotalSueldos lookup below then throws.
                XmlNodeList xml_Nomina = ((XmlElement)xml_comprobante[0]).GetElementsByTagName("nomina:Nomina");

                foreach (XmlElement NodoNomina in xml_Nomina)
                {
                    TotalOtrosPagos = NodoNomina.GetAttribute("TotalOtrosPagos");
                    if (TotalOtrosPagos == "") TotalOtrosPagos = "0";
                    TotalDeducciones = NodoNomina.GetAttribute("TotalDeducciones");
                    if (TotalDeducciones == "") TotalDeducciones = "0";
                    TotalPercepciones = NodoNomina.GetAttribute("TotalPercepciones");
                    if (TotalPercepciones == "") TotalPercepciones = "0";
                    // The nomina element carries employee data as attributes, so this one loop
                    // fills what the nomina12 readers take from nomina12:Receptor.
                    SalarioDiarioIntegrado = NodoNomina.GetAttribute("SalarioDiarioIntegrado");
                    RiesgoPuesto = NodoNomina.GetAttribute("RiesgoPuesto");
                    SalarioBaseCotApor = NodoNomina.GetAttribute("SalarioBaseCotApor");
                    PeriodicidadPago = NodoNomina.GetAttribute("PeriodicidadPago");
                    TipoJornada = NodoNomina.GetAttribute("TipoJornada");
                    TipoContrato = NodoNomina.GetAttribute("TipoContrato");
                    Puesto = NodoNomina.GetAttribute("Puesto");
                    // Read without the ü here, unlike the nomina12 readers.
                    Antiguedad = NodoNomina.GetAttribute("Antiguedad");
                    FechaInicioRelLaboral = NodoNomina.GetAttribute("FechaInicioRelLaboral");
                    Departamento = NodoNomina.GetAttribute("Departamento");
                    NumDiasPagados = NodoNomina.GetAttribute("NumDiasPagados");
                    FechaFinalPago = NodoNomina.GetAttribute("FechaFinalPago");
                    FechaInicialPago = NodoNomina.GetAttribute("FechaInicialPago");
                    FechaPago = NodoNomina.GetAttribute("FechaPago");
                    NumSeguridadSocial = NodoNomina.GetAttribute("NumSeguridadSocial");
                    // Blank or whitespace-only values become NO DECLARADO; e.g. "  " trims to
                    // length 0 and is replaced, while "123" is kept as is.
                    if (NumSeguridadSocial.Trim().Length < 1)
                    {
                        NumSeguridadSocial = "NO DECLARADO";
                    }
                    TipoRegimen = NodoNomina.GetAttribute("TipoRegimen");
                    Curp = NodoNomina.GetAttribute("Curp");
                    NumEmpleado = NodoNomina.GetAttribute("NumEmpleado");
                    nominaVersion = NodoNomina.GetAttribute("Version");
                    TipoNomina = NodoNomina.GetAttribute("TipoNomina");
                    ClaveEntFed = NodoNomina.GetAttribute("ClaveEntFed");
                    Sindicalizado = NodoNomina.GetAttribute("Sindicalizado");
                }

                // Percepcion rows are read only from inside an element named nomina:TotalSueldos.
                XmlNodeList xml_TotalSueldos = ((XmlElement)xml_Nomina[0]).GetElementsByTagName("nomina:TotalSueldos");
                if (xml_TotalSueldos.Count > 0)
                {
                    foreach (XmlElement NodoSueldos in xml_TotalSueldos)
                    {
                        TotalExento = NodoSueldos.GetAttribute("TotalExento");
                        if (TotalExento == "") TotalExento = "0";
                        TotalGravado = NodoSueldos.GetAttribute("TotalGravado");
                        if (TotalGravado == "") TotalGravado = "0";
                    }
                }
                else
                { TotalExento = "0"; TotalGravado = "0"; }

                // When no nomina:TotalSueldos exists, the block below is skipped, so arrPercepcion
                // keeps the array from an earlier call, or null after construction.
                int i = 0;
                if (xml_TotalSueldos.Count > 0)
                {
                    XmlNodeList xml_Percepcion = ((XmlElement)xml_TotalSueldos[0]).GetElementsByTagName("nomina:Percepcion");
                    arrPercepcion = new string[xml_Percepcion.Count, 5];
                    i = 0;
                    foreach (XmlElement NodoPercepcion in xml_Percepcion)
                    {
                        arrPercepcion[i, 0] = NodoPercepcion.GetAttribute("ImporteGravado");
                        arrPercepcion[i, 1] = NodoPercepcion.GetAttribute("TipoPercepcion");
                        arrPercepcion[i, 2] = NodoPercepcion.GetAttribute("Clave");
                        arrPercepcion[i, 3] = NodoPercepcion.GetAttribute("Concepto");
                        arrPercepcion[i, 4] = NodoPercepcion.GetAttribute("ImporteExento");
                        i++;
                    }
                }

                // Deduction rows are read only from inside nomina:TotalDeducciones. Without that
                // element, TotalOtrasDeducciones and arrDeduccion keep earlier values.
                XmlNodeList xml_Deducciones = ((XmlElement)xml_Nomina[0]).GetElementsByTagName("nomina:TotalDeducciones");
                foreach (XmlElement NodoDeduccion in xml_Deducciones)
                {
                    TotalOtrasDeducciones = NodoDeduccion.GetAttribute("TotalOtrasDeducciones");
                    if (TotalOtrasDeducciones == "") TotalOtrasDeducciones = "0";
                }

                if (xml_Deducciones.Count > 0)
                {
                    XmlNodeList xml_Deduccion = ((XmlElement)xml_Deducciones[0]).GetElementsByTagName("nomina:Deduccion");
                    arrDeduccion = new string[xml_Deduccion.Count, 4];
                    i = 0;
                    foreach (XmlElement NodoDeduccion in xml_Deduccion)
                    {
                        arrDeduccion[i, 0] = NodoDeduccion.GetAttribute("Clave");
                        arrDeduccion[i, 1] = NodoDeduccion.GetAttribute("Concepto");
                        // Column 2 holds ImporteGravado here, where the nomina12 readers store
                        // Importe.
                        arrDeduccion[i, 2] = NodoDeduccion.GetAttribute("ImporteGravado");
                        arrDeduccion[i, 3] = NodoDeduccion.GetAttribute("TipoDeduccion");
                        i++;
                    }
                }
                
                // Read last, so its xsi:schemaLocation replaces the root's value, and a timbre
                // without that attribute leaves xsischemaLocation empty.
                XmlNodeList xml_TimbreFiscalDigital = ((XmlElement)xml_comprobante[0]).GetElementsByTagName("tfd:TimbreFiscalDigital");
                foreach (XmlElement NodoTimbre in xml_TimbreFiscalDigital)
                {
                    timbreVersion = NodoTimbre.GetAttribute("version");
                    xsischemaLocation = NodoTimbre.GetAttribute("xsi:schemaLocation");
                    selloSat = NodoTimbre.GetAttribute("selloSAT");
                    noCertificadoSAT = NodoTimbre.GetAttribute("noCertificadoSAT");
                    UUID = NodoTimbre.GetAttribute("UUID");
                    FechaTimbrado = NodoTimbre.GetAttribute("FechaTimbrado");
                    selloCFD = NodoTimbre.GetAttribute("selloCFD");
                }                                
            }			
		}
		/// <summary>
		/// Creates the shared document and starts every string field at an empty string, so callers
		/// can read any field before a file is parsed. The three arrays are not allocated and stay
		/// null until a reader fills them.
		/// </summary>
		public CfdiXmlReader()
		{
            xDoc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the file refers
            // to.
            xDoc.XmlResolver = null;
            fileName = "";
			fileNameShort = "";
			correo = "";
			nNombre = "";
			nRFC = "";
			nImporte = "";
			nValorUnitario = "";
			nDescripcion = "";
			nUnidad = "";
			nCantidad = "";
			tipoDeComprobante = "";
			metodoDePago = "";
			total = "";
			moneda = "";
			descuento = "";
			subTotal = "";
			certificado = "";
			noCertificado = "";
			formaDePago = "";
			sello = "";
			fecha = "";
			LugarExpedicion = "";
			version = "";
			motivoDescuento = "";
			condicionesDePago = "";
			folio = "";
			xsischemaLocation = "";
			xmlnsnomina = "";
			xmlnsxsi = "";
			xmlnscfdi = "";
			noIdentificacion = "";
			codigoPostal = "";
			pais = "";
			estado = "";
			municipio = "";
			colonia = "";
			noExterior = "";
			calle = "";
			importeRetencion = "";
			impuestoRetencion = "";
			emisorNombre = "";
			emisorRfc = "";
			emisorRegimenFiscal = "";
			selloSat = "";
			noCertificadoSAT = "";
			selloCFD = "";
			FechaTimbrado = "";
			UUID = "";
			timbreVersion = "";
			TotalOtrosPagos = "";
			TotalDeducciones = "";
			TotalPercepciones = "";
			NumDiasPagados = "";
			FechaFinalPago = "";
			FechaInicialPago = "";
			FechaPago = "";
			TipoNomina = "";
			nominaVersion = "";
			nominaEmisorRegPat = "";
			ClaveEntFed = "";
			SalarioDiarioIntegrado = "";
			SalarioBaseCotApor = "";
			PeriodicidadPago = "";
			RiesgoPuesto = "";
			Puesto = "";
			Departamento = "";
			NumEmpleado = "";
			TipoRegimen = "";
			TipoJornada = "";
			Sindicalizado = "";
			TipoContrato = "";
			Antiguedad = "";
			FechaInicioRelLaboral = "";
			NumSeguridadSocial = "";
			Curp = "";
			TotalExento	= "";
			TotalGravado = "";
			TotalSueldos = "";
			TotalOtrasDeducciones = "";
			TotalImpuestosRetenidos = "";
			tablaDatos	= new DataTable();
		}
	}
}
