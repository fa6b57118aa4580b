// Stand-in of the Obiadek WebAPI server: see Serwer.cs.
ObiadekKlientApi.Serwer.Utworz(args).Run();
