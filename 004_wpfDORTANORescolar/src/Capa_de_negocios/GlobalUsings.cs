global using Capa_de_datos;
global using Capa_de_negocios;
