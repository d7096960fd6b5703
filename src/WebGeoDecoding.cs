/*
 * Turns a longitude/latitude pair into an address by querying Baidu's reverse geocoding service
 * for XML and reading its formatted_address element; any failure returns an empty string.
 */
using System;
using System.Text;
using System.Net;
using System.Xml;


namespace WebGeoDecod
{
    /// <summary>
    /// 地图逆地理编码
    /// </summary>
    public class WebGeoDecoding
    {
        /// <summary>
        /// 百度API的AK值
        /// </summary>
        private const string AK = "YOUR_BAIDU_AK";

        /// <summary>
        /// 这是一个地理逆编码的方法
        /// </summary>
        /// <param name="longitude">经度</param>
        /// <param name="latitude">纬度</param>
        /// <returns>返回该经纬度所处的详细位置</returns>
        public string GeoDecoding(string longitude, string latitude)
        {
            string location = "";
            using (WebClient wb = new WebClient())
            {
                // Network, XML parsing and missing-node errors all end in the empty catch, so
                // callers cannot tell a failure from an empty address.
                try
                {
                    //指定返回数据的编码格式为UTF8
                    wb.Encoding = Encoding.UTF8;
                    //调用百度的地理逆编码地址
                    string url = string.Format("http://api.map.baidu.com/geocoder/v2/?ak={2}&location={1},{0}&output=xml", longitude, latitude, AK);
                    //获取百度返回的结果，并将其加载到XMLDocment文档中
                    string data = wb.DownloadString(url);

                    XmlDocument xdoc = new XmlDocument();
                    // Clearing the resolver stops the parser from fetching external resources
                    // referenced by the downloaded XML.
                    xdoc.XmlResolver = null;
                    xdoc.LoadXml(data);

                    // Matches only when GeocoderSearchResponse is the root element; otherwise
                    // location stays empty.
                    XmlNode xnode = xdoc.SelectSingleNode("GeocoderSearchResponse");
                    if (xnode != null)
                    {
                        XmlNode statusNode = xnode.SelectSingleNode("status");

                        // Only status text "0" leads to reading the address; any other status
                        // leaves location empty.
                        if (statusNode.InnerText == "0")
                        {
                            XmlNode resultNode = xnode.SelectSingleNode("result");
                            XmlNode addressNode = resultNode.SelectSingleNode("formatted_address");
                            location = addressNode.InnerText;
                        }
                    }
                }

                catch (Exception )
                {
                    
                }
                
            }
            
            return location;
        }

    }
}
