-- db/80_hacienda.sql: job group H. With if_conecta_hacienda_00GN set, the start asks Hacienda (the tax
-- authority, stand-in stubs/hacienda/) for the day's offline validation code (I9013h; L9013h is in
-- 10_base.sql) and IT, AT and PT ask it to approve the sale, the void and the payment (CNL_HA, CNL_TT):
-- what it approved is kept per ticket serial in reg9013k, the requests on their way in reg9013w, the
-- failures in a log (reg9013g). A ticket, a winner or a lottery group of another consortium is read
-- from that consortium's server (CNL_WS over SOAP), another instance of this service
-- (stubs/otro_consorcio/); the serial is marked in reg9013z while the call is out, and the lottery
-- data it answers is kept in regtj007 (the "Alfa" stations, regalpha, are the ones that ask it).
--
-- Seed (on top of 10_base.sql):
--   01GN 99   Hacienda (WSNL aa_Consorcio_Hacienda): http://127.0.0.1:8094/, establishment E99,
--             Basic HACIENDA:CLAVEH, client certificate /tmp/telrevio-hacienda/cliente.pfx (CLAVEPFX)
--   01GN C02  the other consortium: http://127.0.0.1:8081/WSNL.asmx, station EST02, user U02
--             (password 1234 stored as Codifica_PWD_P("1234", key "K7")), gbanca 18
--             (number group GC1)
--   01GN 50   the LN's lottery service: http://127.0.0.1:8092/ (stubs/proveedores/ln.py)
--   02GN OC   serials and stations starting "OC" belong to C02
--   lottery   group OCG (lottery LOC1, every day) belongs to C02; LNG (LN1) and the bingo BNG (BNG1,
--             07GN) to the LN
--   stations  EST01 and EST02 get Hacienda's local and terminal ids; EST01 is an "Alfa" station
-- The 00GN flag stays off here: the tests turn it on (tests/TELREVIO.Tests/HaciendaConsorcioTests.cs).

-- ================================================================================================
-- Tables and columns
-- ================================================================================================

-- 9013k: the payment's amount (I9013k's 14th value, U9013kSP's 6th).
alter table reg9013k add column if not exists valor_pago_9013k numeric(18,2);

-- 9013w: a request to Hacienda on its way ("06" sale, "02" void, "03" payment) or a void it
-- approved ("01"). Inserting one already there is no error (Inserta_9013w takes the duplicate).
create table if not exists reg9013w (
    compania_9013w varchar,
    serial_9013w   varchar,
    tipo_9013w     varchar,
    fecha_9013w    timestamp
);
create unique index if not exists is_reg9013w on reg9013w (compania_9013w, serial_9013w, tipo_9013w);

-- 9013z: a serial whose command is out to another consortium's server.
create table if not exists reg9013z (
    compania_9013z varchar,
    serial_9013z   varchar,
    tipo_9013z     varchar,
    fecha_9013z    timestamp
);

-- 9013g: what failed after Hacienda had approved (kind ATHA, ATD, NIH ...).
create table if not exists reg9013g (
    compania_9013g varchar,
    tipo_9013g     varchar,
    serial_9013g   varchar,
    descr_9013g    varchar,
    fecha_9013g    timestamp
);

-- ================================================================================================
-- Hacienda
-- ================================================================================================

-- I9013h compania, fecha, codigo: stores the day's offline validation code (one per day).
create or replace function i9013h(p_compania varchar, p_fecha timestamp, p_cvol varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  update reg9013h set cvol_9013h = p_cvol where compania_9013h = p_compania and fecha_9013h::date = p_fecha::date;
  get diagnostics n = row_count;
  if n = 0 then
    insert into reg9013h (compania_9013h, cvol_9013h, fecha_9013h) values (p_compania, p_cvol, p_fecha::date);
    n := 1;
  end if;
  return n;
end $$;

-- LGlobales_13GN compania: Hacienda's play type (jugada_h) of each group and play type of ours.
create or replace function lglobales_13gn(p_compania varchar) returns setof reg13gn
language sql stable as $$ select * from reg13gn where compania_13gn = p_compania order by grupo_h_13gn, jugada_qjm_13gn $$;

-- I9013k compania, serial, statu, serial_g, serial_c, valor_g, anulado l/g/c, pago l/g/c, isr, valor pago:
-- the sale Hacienda approved (serial_g) or that was authorised offline (serial_c).
create or replace function i9013k(p_compania varchar, p_serial varchar, p_statu varchar, p_serial_g varchar,
    p_serial_c varchar, p_valor_g numeric, p_anulado_l varchar, p_anulado_g varchar, p_anulado_c varchar,
    p_pago_l varchar, p_pago_g varchar, p_pago_c varchar, p_pago_isr numeric, p_valor_pago numeric)
returns integer language sql as $$
  insert into reg9013k (compania_9013k, serial_9013k, statu_9013k, serial_g_9013k, serial_c_9013k, valor_g_9013k,
                        serial_anulado_l_9013k, serial_anulado_g_9013k, serial_anulado_c_9013k,
                        serial_pago_l_9013k, serial_pago_g_9013k, serial_pago_c_9013k, pago_isr_g_9013k, valor_pago_9013k)
  values (p_compania, p_serial, p_statu, p_serial_g, p_serial_c, p_valor_g, p_anulado_l, p_anulado_g, p_anulado_c,
          p_pago_l, p_pago_g, p_pago_c, p_pago_isr, p_valor_pago)
  returning 1
$$;

-- L9013k compania, serial: what Hacienda approved for the ticket.
create or replace function l9013k(p_compania varchar, p_serial varchar) returns setof reg9013k
language sql stable as $$ select * from reg9013k where compania_9013k = p_compania and serial_9013k = p_serial $$;

-- U9013kSA / U9013kSAC compania, serial, statu, serial of the void, authorisation: the void approved
-- by Hacienda (g) or authorised offline (c).
create or replace function u9013ksa(p_compania varchar, p_serial varchar, p_statu varchar, p_anulado_l varchar,
    p_autorizacion varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  update reg9013k set statu_9013k = p_statu, serial_anulado_l_9013k = p_anulado_l, serial_anulado_g_9013k = p_autorizacion
   where compania_9013k = p_compania and serial_9013k = p_serial;
  get diagnostics n = row_count;
  return n;
end $$;

create or replace function u9013ksac(p_compania varchar, p_serial varchar, p_statu varchar, p_anulado_l varchar,
    p_autorizacion varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  update reg9013k set statu_9013k = p_statu, serial_anulado_l_9013k = p_anulado_l, serial_anulado_c_9013k = p_autorizacion
   where compania_9013k = p_compania and serial_9013k = p_serial;
  get diagnostics n = row_count;
  return n;
end $$;

-- U9013kSP / U9013kSPC compania, serial, statu, serial of the payment, authorisation, amount, ISR:
-- the payment approved by Hacienda (g) or authorised offline (c).
create or replace function u9013ksp(p_compania varchar, p_serial varchar, p_statu varchar, p_pago_l varchar,
    p_autorizacion varchar, p_valor numeric, p_isr numeric) returns integer
language plpgsql as $$
declare n integer;
begin
  update reg9013k set statu_9013k = p_statu, serial_pago_l_9013k = p_pago_l, serial_pago_g_9013k = p_autorizacion,
                      valor_pago_9013k = p_valor, pago_isr_g_9013k = p_isr
   where compania_9013k = p_compania and serial_9013k = p_serial;
  get diagnostics n = row_count;
  return n;
end $$;

create or replace function u9013kspc(p_compania varchar, p_serial varchar, p_statu varchar, p_pago_l varchar,
    p_autorizacion varchar, p_valor numeric, p_isr numeric) returns integer
language plpgsql as $$
declare n integer;
begin
  update reg9013k set statu_9013k = p_statu, serial_pago_l_9013k = p_pago_l, serial_pago_c_9013k = p_autorizacion,
                      valor_pago_9013k = p_valor, pago_isr_g_9013k = p_isr
   where compania_9013k = p_compania and serial_9013k = p_serial;
  get diagnostics n = row_count;
  return n;
end $$;

-- LTicketGanaD_Gen compania, estacion, sec, doc: the winning plays of a ticket, as PagoTicket_HA sends
-- them to Hacienda: kind (TJ), line, numbers played (N01.., a quiniela's number first), amount, prize
-- won (valor_ganado_9025, from reg9011d) and premio: the place of the quiniela's number in the
-- draw's result (1st, 2nd, 3rd), or how many numbers of the other plays are in it.
create or replace function lticketganad_gen(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar)
returns table ("TJ" varchar, nlinea integer, clave varchar, "tipo_MoM" varchar, "tipo_CPI" varchar, premio integer,
               "N01" integer, "N02" integer, "N03" integer, "N04" integer, "N05" integer, "N06" integer, "N07" integer,
               "N08" integer, "N09" integer, "N10" integer, "Valor" numeric, "Gano" varchar, valor_ganado_9025 numeric)
language sql stable as $$
  select d.tipo_9011d, d.linea_9011d, coalesce(d.clave_9011d, ''), ''::varchar, coalesce(d.tipo_cpi_9011d, ''),
         coalesce(case when lower(d.tipo_9011d) = 'q'
                       then array_position(array[r.premio_01_9021, r.premio_02_9021, r.premio_03_9021]::numeric[], d.numero_02_9011d)
                       else (select count(*)::integer from unnest(array[d.numero_01_9011d, d.numero_02_9011d, d.numero_03_9011d]) x
                              where x = any (array[r.premio_01_9021, r.premio_02_9021, r.premio_03_9021]::numeric[])) end, 0),
         (case when lower(d.tipo_9011d) = 'q' then d.numero_02_9011d else d.numero_01_9011d end)::integer,
         (case when lower(d.tipo_9011d) = 'q' then d.numero_01_9011d else d.numero_02_9011d end)::integer,
         d.numero_03_9011d::integer, d.numero_04_9011d::integer, d.numero_05_9011d::integer, d.numero_06_9011d::integer,
         d.numero_07_9011d::integer, d.numero_08_9011d::integer, d.numero_09_9011d::integer, d.numero_10_9011d::integer,
         d.valor_9011d, 'X'::varchar, d.premio_9011d
    from reg9011d d
    join reg9011 t on t.compania_9011 = d.compania_9011d and t.estacion_9011 = d.estacion_9011d
                  and t.sec_ticket_9011 = d.sec_ticket_9011d and t.doc_ticket_9011 = d.doc_ticket_9011d
    left join lateral (select * from reg9021 r where r.compania_9021 = t.compania_9011 and r.loteria_9021 = t.loteria_9011
                         and r.fecha_9021::date = t.fecha_juego_9011::date order by r.sorteo_9021 desc limit 1) r on true
   where d.compania_9011d = p_compania and d.estacion_9011d = p_estacion and d.sec_ticket_9011d = p_sec
     and d.doc_ticket_9011d = p_doc and d.premio_9011d > 0
   order by d.linea_9011d
$$;

-- I9013w / D9013w compania, serial, tipo: marks and unmarks a request to Hacienda.
create or replace function i9013w(p_compania varchar, p_serial varchar, p_tipo varchar) returns integer
language sql as $$ insert into reg9013w values (p_compania, p_serial, p_tipo, getdate()) returning 1 $$;

create or replace function d9013w(p_compania varchar, p_serial varchar, p_tipo varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  delete from reg9013w where compania_9013w = p_compania and serial_9013w = p_serial and tipo_9013w = p_tipo;
  get diagnostics n = row_count;
  return n;
end $$;

-- I9013g compania, tipo, serial, descr: logs what failed after Hacienda's answer.
create or replace function i9013g(p_compania varchar, p_tipo varchar, p_serial varchar, p_descr varchar) returns integer
language sql as $$ insert into reg9013g values (p_compania, p_tipo, p_serial, p_descr, getdate()) returning 1 $$;

-- ================================================================================================
-- Another consortium (CNL_WS.Ejecuta_WS_CMD; LTD1 / LTD4, LGS, LGA / LGAP of its prefix or group)
-- ================================================================================================

-- I9013z compania, serial, tipo / D9013z compania, serial: marks and unmarks a serial whose command
-- is out to the other consortium's server.
create or replace function i9013z(p_compania varchar, p_serial varchar, p_tipo varchar) returns integer
language sql as $$ insert into reg9013z values (p_compania, p_serial, p_tipo, getdate()) returning 1 $$;

create or replace function d9013z(p_compania varchar, p_serial varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  delete from reg9013z where compania_9013z = p_compania and serial_9013z = p_serial;
  get diagnostics n = row_count;
  return n;
end $$;

-- The "Alfa" stations: the ones that ask another consortium for its lottery data (LGA); the others
-- get the copy kept here (LTJ007).
create table if not exists regalpha (
    compania_alpha varchar,
    estacion_alpha varchar
);

-- LAlpha compania, estacion: a row when the station is an Alfa one.
create or replace function lalpha(p_compania varchar, p_estacion varchar) returns setof regalpha
language sql stable as $$ select * from regalpha where compania_alpha = p_compania and upper(estacion_alpha) = upper(p_estacion) $$;

-- TJ007: the last lottery data another consortium answered for a group, in its five "^" parts
-- (trama_1 is "draw|seconds to the next one"), with when it was kept.
create table if not exists regtj007 (
    compania_tj007 varchar,
    grupo_tj007    varchar,
    trama_0_tj007  varchar,
    trama_1_tj007  varchar,
    trama_2_tj007  varchar,
    trama_3_tj007  varchar,
    trama_4_tj007  varchar,
    fecha_tj007    timestamp
);

-- LTJ007 compania, grupo: the kept data of the group.
create or replace function ltj007(p_compania varchar, p_grupo varchar) returns setof regtj007
language sql stable as $$
  select * from regtj007 where compania_tj007 = p_compania and grupo_tj007 = upper(p_grupo) order by fecha_tj007 desc limit 1
$$;

-- UTJ007_5 / UTJ007_4 compania, grupo, parts: replaces the kept data of the group (all five parts, or
-- the first four); the count of rows replaced (none: ITJ007 inserts it).
create or replace function utj007_5(p_compania varchar, p_grupo varchar, p_t0 varchar, p_t1 varchar, p_t2 varchar,
    p_t3 varchar, p_t4 varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  update regtj007 set trama_0_tj007 = p_t0, trama_1_tj007 = p_t1, trama_2_tj007 = p_t2, trama_3_tj007 = p_t3,
                      trama_4_tj007 = p_t4, fecha_tj007 = getdate()
   where compania_tj007 = p_compania and grupo_tj007 = upper(p_grupo);
  get diagnostics n = row_count;
  return n;
end $$;

create or replace function utj007_4(p_compania varchar, p_grupo varchar, p_t0 varchar, p_t1 varchar, p_t2 varchar,
    p_t3 varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  update regtj007 set trama_0_tj007 = p_t0, trama_1_tj007 = p_t1, trama_2_tj007 = p_t2, trama_3_tj007 = p_t3,
                      fecha_tj007 = getdate()
   where compania_tj007 = p_compania and grupo_tj007 = upper(p_grupo);
  get diagnostics n = row_count;
  return n;
end $$;

-- ITJ007 compania, grupo, parts: keeps the group's data the first time.
create or replace function itj007(p_compania varchar, p_grupo varchar, p_t0 varchar, p_t1 varchar, p_t2 varchar,
    p_t3 varchar, p_t4 varchar) returns integer
language sql as $$
  insert into regtj007 values (p_compania, upper(p_grupo), p_t0, p_t1, p_t2, p_t3, p_t4, getdate()) returning 1
$$;

-- ================================================================================================
-- Seed rows
-- ================================================================================================

insert into reg01gn (compania_01gn, consorcio_a_01gn, descr_01gn, gbanca_a_01gn, estacion_a_01gn, sec_ticket_01gn, sec_pago_01gn,
                     max_apago_seg_01gn, grupo_c_numero_01gn, necesita_de_01gn, aprobar_p_url_01gn, consorcio_alla_01gn,
                     usuario_a_01gn, password_a_01gn, key_a_01gn, cert_file_name_01gn, tiene_num_gana_a_01gn,
                     c_aprobar_ip_01gn, c_aprobar_puerto_01gn, c_aprobar_url_01gn)
values ('WELRATEC', '99', 'HACIENDA', 18, '', '', '', 300, '', '', 'http://127.0.0.1:8094/', 'E99',
        'HACIENDA', 'CLAVEH', 'CLAVEPFX', '/tmp/telrevio-hacienda/cliente.pfx', '', '127.0.0.1', 8094, ''),
       ('WELRATEC', 'C02', 'CONSORCIO OTRO', 18, 'EST02', 'ST', 'SP', 300, 'GC1', '', 'http://127.0.0.1:8081/WSNL.asmx', 'C02',
        'U02', '007C0069007E006B', 'K7', '', '', '127.0.0.1', 8081, '/WSNL.asmx');
insert into reg02gn (compania_02gn, inicio_serial_02gn, consorcio_a_02gn) values ('WELRATEC', 'OC', 'C02');

-- OCG / LOC1: a lottery of C02, drawn every day (a copy of GR1 / LOT1).
insert into reg9007b
select (jsonb_populate_record(b, '{"grupo_9007b": "OCG", "descr_9007b": "GRUPO OTRO CONSORCIO", "descr_corta_9007b": "GO",
         "orden_9007b": 9, "grupo_imp_9007b": "OCG", "consorcio_a_9007b": "C02", "grupo_h_9007b": ""}')).*
  from reg9007b b where b.compania_9007b = 'WELRATEC' and b.grupo_9007b = 'GR1';
insert into reg9007
select (jsonb_populate_record(l, '{"loteria_9007": "LOC1", "descr_9007": "LOTERIA OTRO CONSORCIO", "grupo_9007": "OCG"}')).*
  from reg9007 l where l.compania_9007 = 'WELRATEC' and l.loteria_9007 = 'LOT1';
-- The LN (01GN 50, WSNL aa_Consorcio_LN): its lottery service (stand-in stubs/proveedores/ln.py) sells
-- its lotteries (VentaTicket) and bingo cards (VentaBingo) and gives the bingo draws (SorteosBingo).
insert into reg01gn (compania_01gn, consorcio_a_01gn, descr_01gn, gbanca_a_01gn, estacion_a_01gn, sec_ticket_01gn, sec_pago_01gn,
                     max_apago_seg_01gn, grupo_c_numero_01gn, necesita_de_01gn, aprobar_p_url_01gn, consorcio_alla_01gn,
                     usuario_a_01gn, password_a_01gn, key_a_01gn, cert_file_name_01gn, tiene_num_gana_a_01gn,
                     c_aprobar_ip_01gn, c_aprobar_puerto_01gn, c_aprobar_url_01gn)
values ('WELRATEC', '50', 'LOTERIA NACIONAL', 18, '', 'ST', 'SP', 300, 'GC1', '', 'http://127.0.0.1:8092/', 'C01',
        'welratec', 'xclavex', '', '', '', '127.0.0.1', 8092, '');
-- LNG / LN1: a lottery of the LN; BNG / BNG1: its bingo (a group in 07GN: draw BM), copies of GR1 / LOT1.
insert into reg9007b
select (jsonb_populate_record(b, jsonb_build_object('grupo_9007b', g, 'descr_9007b', 'GRUPO ' || g, 'grupo_imp_9007b', g,
         'orden_9007b', o, 'consorcio_a_9007b', '50', 'grupo_h_9007b', ''))).*
  from reg9007b b, (values ('LNG', 10), ('BNG', 11)) x(g, o) where b.compania_9007b = 'WELRATEC' and b.grupo_9007b = 'GR1';
insert into reg9007
select (jsonb_populate_record(l, jsonb_build_object('loteria_9007', n, 'descr_9007', 'LOTERIA ' || n, 'grupo_9007', g,
         'activa_bm_9007', case when g = 'BNG' then 'A' else '' end))).*
  from reg9007 l, (values ('LN1', 'LNG'), ('BNG1', 'BNG')) x(n, g) where l.compania_9007 = 'WELRATEC' and l.loteria_9007 = 'LOT1';
insert into reg9007k select (jsonb_populate_record(k, '{"grupo_9007k": "LNG"}')).*
  from reg9007k k where k.compania_9007k = 'WELRATEC' and k.grupo_9007k = 'GR1';
insert into reg05gn (compania_05gn, grupo_lot_05gn, jugada_05gn, codigo_05gn)
values ('WELRATEC', 'LNG', 'Q', 'Q1'), ('WELRATEC', 'LNG', 'P', 'P1'), ('WELRATEC', 'BNG', 'BM', 'BM1');
insert into reg07gn (compania_07gn, grupo_lot_07gn, jugada_07gn) values ('WELRATEC', 'BNG', 'BM');
update reg9005 set activa_bm_9005 = 'A' where compania_9005 = 'WELRATEC' and estacion_9005 in ('EST01', 'EST02');

-- LOC1, LN1 and BNG1 are sold as LOT1 is: the same limits at the stations and in number group GC1
-- (IT: Chequea_Jugadas).
insert into reg9027 select (jsonb_populate_record(r, jsonb_build_object('loteria_9027', n))).*
  from reg9027 r, unnest(array['LOC1', 'LN1', 'BNG1']) n where r.compania_9027 = 'WELRATEC' and r.loteria_9027 = 'LOT1';
insert into reg9000w select (jsonb_populate_record(w, jsonb_build_object('loteria_9000w', n))).*
  from reg9000w w, unnest(array['LOC1', 'LN1', 'BNG1']) n where w.compania_9000w = 'WELRATEC' and w.loteria_9000w = 'LOT1';

-- Hacienda's ids of the stations; EST01 asks other consortia for their lottery data.
update reg9005 set local_id_9005 = 'L' || right(estacion_9005, 2), terminal_id_9005 = right(estacion_9005, 2)::integer
 where compania_9005 = 'WELRATEC' and estacion_9005 in ('EST01', 'EST02');
insert into regalpha (compania_alpha, estacion_alpha) values ('WELRATEC', 'EST01');
