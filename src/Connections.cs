/*
 * Asks the device's configuration manager for its CM_Networks list with a WAP provisioning query,
 * and turns each network in the reply into a destination that holds the network's type attribute
 * as its description and its GUID.
 */
using System;
using System.Collections;
using System.Xml;
using Microsoft.WindowsMobile.Configuration;


namespace EmailWizard
{
	internal class Connections
	{
		#region GetAllDestinations
		/// <summary>
		/// Gets all the destinations that are configured on the device
		/// </summary>
		/// <returns> A list of the configured destinations </returns>
		public static ArrayList GetAllDestinations()
		{
			ArrayList ret_val = new ArrayList();

			
			//Create the XML doc
			string xmlDoc = @"<wap-provisioningdoc><characteristic-query type=""CM_Networks""></characteristic-query></wap-provisioningdoc>";

			//Load the xml
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xmlDoc); 
			// The reply replaces the query document, so the loops below read the filled-in result
			// and not the empty query.
			doc = ConfigurationManager.ProcessConfiguration(doc, true);

            for (int i = 0; i < doc.ChildNodes.Count; i++)
            {
                XmlNode node1 = doc.ChildNodes[i];
                for (int j = 0; j < node1.ChildNodes.Count; j++)
                {
                    XmlNode node2 = node1.ChildNodes[j];
                    // The third level under the document is each network characteristic, reached
                    // as document, provisioning root, CM_Networks characteristic, then network.
                    for (int k = 0; k < node2.ChildNodes.Count; k++)
                    {
                        XmlNode node3 = node2.ChildNodes[k];

                        XmlElement child1 = (XmlElement)node3;

                        CONNMGR_DESTINATION_INFO destination = new CONNMGR_DESTINATION_INFO();
                        destination.szDescription = child1.GetAttribute("type");

                        child1 = (XmlElement)node3.ChildNodes[0];

                        // The first child's value attribute is parsed as a GUID, and new Guid
                        // throws FormatException when the text is not in GUID form.
                        destination.guid = new Guid(child1.GetAttribute("value"));

                        ret_val.Add(destination);
                    }//k 
                }//j
            }//i
			  
			return ret_val;
		}
		#endregion
	}
}
