/*
 * Starts the map stub once on port 8091 and sends each decoding through it as the default web
 * proxy, expecting the nearest place's address, or empty text when input or proxy fails.
 */
using System.Net;
using WebGeoDecod;
using Xunit;

public class WebGeoDecodingTests
{
    const string Stub = "http://127.0.0.1:8091";

    static WebGeoDecodingTests() => MapStub.Start("http://*:8091/");

    static string Decode(string proxy, string longitude, string latitude)
    {
        WebRequest.DefaultWebProxy = new WebProxy(proxy);
        return new WebGeoDecoding().GeoDecoding(longitude, latitude);
    }

    [Fact]
    public void EachPlaceGivesItsOwnAddress()
    {
        Assert.Equal("北京市东城区", Decode(Stub, "116.404", "39.915"));
        // Inexact coordinates still match, because the stub picks the nearest place.
        Assert.Equal("上海市黄浦区", Decode(Stub, "121.4", "31.2"));
    }

    [Fact]
    public void RefusedCoordinateGivesEmpty() => Assert.Equal("", Decode(Stub, "abc", "39.915"));

    [Fact]
    public void UnreachableServiceGivesEmpty() => Assert.Equal("", Decode("http://127.0.0.1:1", "116.404", "39.915"));
}
