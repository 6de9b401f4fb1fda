SOURCES = $(shell find src -name '*.cs')

src/bin/survey.dll: $(SOURCES)
	mkdir -p src/bin
	mcs -t:library -out:$@ -r:System.Web -r:System.Data -r:System.Configuration -r:Mono.Data.Sqlite $(SOURCES)

src/App_Data/survey.db:
	sqlite3 $@ < src/App_Data/schema.sql

start: src/bin/survey.dll src/App_Data/survey.db
	nginx -p $(CURDIR) -c nginx.conf & fastcgi-mono-server4 /applications=/:$(CURDIR)/src /socket=tcp:127.0.0.1:9000

test: src/bin/survey.dll
	tests/run
