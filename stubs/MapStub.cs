// Stand-in for the Baidu reverse-geocoding web service, reached as an HTTP proxy: answers with the nearest named place.
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

public static class MapStub
{
    static readonly (string Address, double Lat, double Lng)[] Places =
    {
        ("北京市东城区", 39.915, 116.404),
        ("上海市黄浦区", 31.23, 121.474),
        ("广州市越秀区", 23.129, 113.264),
    };

    public static void Main()
    {
        Start("http://*:8090/");
        Console.ReadLine();
    }

    public static void Start(string prefix)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        Task.Run(() => { while (true) Answer(listener.GetContext()); });
    }

    static bool Number(string text, double limit, out double value) =>
        double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && Math.Abs(value) <= limit;

    static void Answer(HttpListenerContext context)
    {
        string[] location = (context.Request.QueryString["location"] ?? "").Split(',');
        string body = "<status>2</status>";
        if (location.Length == 2 && Number(location[0], 90, out double lat) && Number(location[1], 180, out double lng))
        {
            // Always gives the nearest of these three places, however far away, unlike the real
            // service, which describes the actual spot.
            var place = Places.MinBy(p => Math.Pow(p.Lat - lat, 2) + Math.Pow(p.Lng - lng, 2));
            body = "<status>0</status><result><formatted_address>" + place.Address + "</formatted_address></result>";
        }
        context.Response.OutputStream.Write(Encoding.UTF8.GetBytes("<GeocoderSearchResponse>" + body + "</GeocoderSearchResponse>"));
        context.Response.Close();
    }
}
