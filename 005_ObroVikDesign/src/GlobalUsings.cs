// The panes of 005 name the ObroVik.MSO types they drive without a using of their own.
global using ObroVik.MSO;
