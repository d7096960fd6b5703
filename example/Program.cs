// Prints the address decoded from command-line longitude, then latitude.
System.Console.WriteLine(new WebGeoDecod.WebGeoDecoding().GeoDecoding(args[0], args[1]));
