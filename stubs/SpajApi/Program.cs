// Stand-in for the SPAJ API server: starts the server that SpajApiServer builds.
SpajApi.SpajApiServer.Build(args).Run();
