-- db/10_base.sql: the functions that the start (WSNL.Chequea_Act), the logins (IniciaConection_Est_odb,
-- _Colector_odb, _Consorcio_odb, Chequea_Hora_Cierre_Est) and the jobs of group A (CUS, LFS, LSFS, LGNN,
-- LPU, LED, LEC, VED, FES, PAC, PMS, BT14) call, and the base seed rows of company WELRATEC.
--
-- Seed (codes other files build on):
--   company      WELRATEC
--   consortium   C01 (reg9002)                          bank B01, grupo banca 18 (reg9003, reg9001)
--   stations     EST01, EST02 (bank B01, open all day); EST03 (closed: its 9005p hours never start)
--   users        U01 -> EST01 (mac MAC01), U02 -> EST02 (mac MAC02), U03 -> EST03; password 1234
--                (stored as Genera_Password_Gen("1234"): SHA-256 upper hex)
--   collector    user COL01 (reg0202), responsible R01 (reg9001d, tipo MT), stations EST01, EST02 (reg0121)
--   consortium   user S01 of consortium C01 (reg0203, mac MACS01)
--   globals      00GN..19GN rows (06GN open 000000-235959 every day)
--   lotteries    groups GR1 (lottery LOT1) and GR2 (lottery LOT2), draws every day 1..7, open 000000-235959
--   providers    MIDAS http://127.0.0.1:8091, LN http://127.0.0.1:8092, UTD http://127.0.0.1:8093
--   sequences    reg0005 ST (tickets), SP (payments); the stations' reg9019 rows come from 20_tickets.sql
--   pending      an update for EST02 (reg9005e) and one for gateway TELREVIO-001 (reg0023a)
--   LEC codes    reg03GN EST01/01
--   LGNN parts   document types TK, PG of U01 (reg0115, reg0013), direct combinations of GR2 (reg9009ba),
--                play types per print group (reg9007d), void reasons 01, 02 (reg9206)

-- ================================================================================================
-- Tables and columns the start and login need beyond 01_tables.sql
-- ================================================================================================

-- pending changes for each gateway (C0023a_M / P0023b / B0023a) and for each station (C9005e_M ...)
create table if not exists reg0023a (compania_0023a varchar, pasarela_0023a varchar, fecha_0023a timestamp, tipo_0023a varchar);
create table if not exists reg0023b (compania_0023b varchar, pasarela_0023b varchar, fecha_0023b timestamp, tipo_0023b varchar, fecha_pasa_0023b timestamp);
create table if not exists reg9005e (compania_9005e varchar, estacion_9005e varchar, fecha_9005e timestamp, tipo_9005e varchar);
create table if not exists reg9005f (compania_9005f varchar, estacion_9005f varchar, fecha_9005f timestamp, tipo_9005f varchar, fecha_pasa_9005f timestamp);
create table if not exists reg9005n (compania_9005n varchar, estacion_9005n varchar, fecha_9005n timestamp, tipo_msg_9005n varchar, descr_9005n varchar);
alter table reg9005m add column if not exists estacion_9005m varchar;

alter table reg06gn  add column if not exists dia_semana_06gn integer;
alter table reg03gn  add column if not exists estacion_03gn varchar;
alter table reg03gn  add column if not exists codigo_03gn varchar;
alter table reg9005p add column if not exists estacion_9005p varchar;
alter table reg9005p add column if not exists dia_semana_9005p integer;
alter table reg9005t add column if not exists estacion_9005t varchar;
alter table reg9005t add column if not exists ip_9005t varchar;
alter table reg9005t add column if not exists tipo_9005t varchar;
alter table reg9005t add column if not exists data_9005t varchar;
alter table reg9209  add column if not exists estacion_9209 varchar;
alter table reg9209  add column if not exists usuario_9209 varchar;
alter table reg9229d add column if not exists grupo_banca_9229d integer;
alter table reg9500d add column if not exists prov_servicio_9500d varchar;
alter table reg9401  add column if not exists compania_9401 varchar;
alter table reg0107  add column if not exists tipo_0107 varchar;

-- ================================================================================================
-- Start: Chequea_Act
-- ================================================================================================

-- LFecha_DB: the server's date and time (Lee_Fecha_Servidor reads column 0).
create or replace function lfecha_db() returns table (fecha timestamp)
language sql stable as $$ select getdate() $$;

-- C0023a_M: the latest pending change for a gateway, if it has any.
create or replace function c0023a_m(p_compania varchar, p_pasarela varchar)
returns table (fecha_max timestamp, tipoactualiza varchar, cantidad integer)
language sql stable as $$
  select max(fecha_0023a), max(tipo_0023a), count(*)::integer
    from reg0023a where compania_0023a = p_compania and pasarela_0023a = p_pasarela
  having count(*) > 0
$$;

-- P0023b: moves the gateway's pending changes up to the date into the applied ones (reg0023b).
create or replace function p0023b(p_compania varchar, p_pasarela varchar, p_fecha timestamp, p_tipo varchar)
returns integer language plpgsql as $$
declare n integer;
begin
  insert into reg0023b
  select compania_0023a, pasarela_0023a, fecha_0023a, coalesce(tipo_0023a, p_tipo), getdate()
    from reg0023a where compania_0023a = p_compania and pasarela_0023a = p_pasarela and fecha_0023a <= p_fecha;
  get diagnostics n = row_count;
  return n;
end $$;

-- B0023a: deletes the gateway's pending changes up to the date.
create or replace function b0023a(p_compania varchar, p_pasarela varchar, p_fecha timestamp)
returns integer language plpgsql as $$
declare n integer;
begin
  delete from reg0023a where compania_0023a = p_compania and pasarela_0023a = p_pasarela and fecha_0023a <= p_fecha;
  get diagnostics n = row_count;
  return n;
end $$;

-- L9401_all: time-out per request type.
create or replace function l9401_all(p_compania varchar) returns setof reg9401
language sql stable as $$ select * from reg9401 where compania_9401 = p_compania order by tipo_peti_9401 $$;

-- L9401: the time-out of one kind of request (Lee_conf_TimeOutXTipo).
create or replace function l9401(p_compania varchar, p_tipo varchar) returns setof reg9401
language sql stable as $$ select * from reg9401 where compania_9401 = p_compania and tipo_peti_9401 = p_tipo $$;

-- LL9403: reply types and whether they go to the log.
create or replace function ll9403(p_compania varchar) returns setof reg9403
language sql stable as $$ select * from reg9403 where compania_9403 = p_compania order by tipo_repu_9403 $$;

-- LGlobales_00GN: the general globals with the bank's name and ticket expiry (reg00nl).
create or replace view v_lglobales_00gn as
  select n.descr_a_00nl, n.dia_vence_art_00nl, g.*
    from reg00gn g left join reg00nl n on n.compania_00nl = g.compania_00gn;
create or replace function lglobales_00gn(p_compania varchar) returns setof v_lglobales_00gn
language sql stable as $$ select * from v_lglobales_00gn where compania_00gn = p_compania $$;

create or replace function lglobales_01gn(p_compania varchar) returns setof reg01gn
language sql stable as $$ select * from reg01gn where compania_01gn = p_compania order by consorcio_a_01gn $$;

-- L01GN_D: one consortium's 01GN row.
create or replace function l01gn_d(p_compania varchar, p_consorcio varchar) returns setof reg01gn
language sql stable as $$ select * from reg01gn where compania_01gn = p_compania and consorcio_a_01gn = p_consorcio $$;

create or replace function lglobales_02gn(p_compania varchar) returns setof reg02gn
language sql stable as $$ select * from reg02gn where compania_02gn = p_compania order by inicio_serial_02gn $$;

create or replace function lglobales_04gn(p_compania varchar) returns setof reg04gn
language sql stable as $$ select * from reg04gn where compania_04gn = p_compania order by grupo_04gn $$;

create or replace function lglobales_05gn(p_compania varchar) returns setof reg05gn
language sql stable as $$ select * from reg05gn where compania_05gn = p_compania order by grupo_lot_05gn, jugada_05gn $$;

-- LGlobales_06GN: the working hours of the day of the week (1 = Sunday).
create or replace function lglobales_06gn(p_compania varchar, p_dia integer) returns setof reg06gn
language sql stable as $$ select * from reg06gn where compania_06gn = p_compania and dia_semana_06gn = p_dia $$;

create or replace function lglobales_07gn(p_compania varchar) returns setof reg07gn
language sql stable as $$ select * from reg07gn where compania_07gn = p_compania order by grupo_lot_07gn $$;

create or replace function lglobales_17gn(p_compania varchar) returns setof reg17gn
language sql stable as $$ select * from reg17gn where compania_17gn = p_compania $$;

create or replace function lglobales_19gn(p_compania varchar) returns setof reg19gn
language sql stable as $$ select * from reg19gn where compania_19gn = p_compania $$;

-- LGlobales_09GN: the user/password pair of 09GN (login of a user with no password of its own).
create table if not exists reg09gn (compania_09gn varchar, usuario_09gn varchar, password_09gn varchar);
create or replace function lglobales_09gn(p_compania varchar, p_usuario varchar, p_password varchar) returns setof reg09gn
language sql stable as $$
  select * from reg09gn where compania_09gn = p_compania and usuario_09gn = p_usuario and password_09gn = p_password
$$;

-- LProveedores: the active service-payment providers, in their order, with their service (reg9224p);
-- a provider with no service of reg9224p is not one of them.
create or replace view v_proveedores as
  select a.*, p.descr_9224p, p.formato_9224p, p.longitud_9224p, p.tipo_9224p
    from reg9224a a join reg9224p p on p.compania_9224p = a.compania_9224a and p.servicio_9224p = a.servicio_9224a;
create or replace function lproveedores(p_compania varchar) returns setof v_proveedores
language sql stable as $$
  select * from v_proveedores where compania_9224a = p_compania and coalesce(statu_9224a, 'A') = 'A' order by orden_9224a
$$;

-- LServicios: the services that can be paid.
create or replace function lservicios(p_compania varchar) returns setof reg9224p
language sql stable as $$ select * from reg9224p where compania_9224p = p_compania order by servicio_9224p $$;

-- L9500d: a provider's stored credentials and token.
create or replace function l9500d(p_compania varchar, p_prov varchar) returns setof reg9500d
language sql stable as $$ select * from reg9500d where compania_9500d = p_compania and prov_servicio_9500d = p_prov $$;

-- Lreg9224c: which provider serves each service provider (original and alternate).
create or replace function lreg9224c(p_compania varchar) returns setof reg9224c
language sql stable as $$ select * from reg9224c where compania_9224c = p_compania order by prov_servicio_9224c $$;

-- LTEventoSus: the event types the bank group is subscribed to.
create or replace function lteventosus(p_compania varchar, p_gbanca integer) returns setof reg9229d
language sql stable as $$
  select * from reg9229d where compania_9229d = p_compania and grupo_banca_9229d = p_gbanca order by tipo_evento_9229d
$$;

-- LTEvento: the event types.
create or replace function ltevento(p_compania varchar) returns setof reg9229a
language sql stable as $$ select * from reg9229a where compania_9229a = p_compania order by tipo_evento_9229a $$;

-- LAseguradoras: the active insurers.
create or replace function laseguradoras(p_compania varchar) returns setof reg9225a
language sql stable as $$
  select * from reg9225a where compania_9225a = p_compania and coalesce(statu_9225a, 'A') = 'A' order by aseguradora_9225a
$$;

-- Lotteries: a lottery (reg9007, one row per day of the week) with its group (reg9007b).
create or replace view v_loteria_grupo as
  select l.*, g.* from reg9007 l join reg9007b g on g.compania_9007b = l.compania_9007 and g.grupo_9007b = l.grupo_9007;

-- LLotDelDiaGru_Local: the active lotteries that draw on the day of the week, in their group's order.
create or replace function llotdeldiagru_local(p_compania varchar, p_dia integer) returns setof v_loteria_grupo
language sql stable as $$
  select * from v_loteria_grupo
   where compania_9007 = p_compania and dia_semana_9007 = p_dia and statu_9007 = 'A' and statu_9007b = 'A'
   order by orden_9007b, loteria_9007
$$;

-- LTLot_Act_Part: every active lottery and day, with its group's interval, in the groups' order.
create or replace function ltlot_act_part(p_compania varchar) returns setof v_loteria_grupo
language sql stable as $$
  select * from v_loteria_grupo
   where compania_9007 = p_compania and statu_9007 = 'A' and statu_9007b = 'A'
   order by orden_9007b, grupo_9007, dia_semana_9007, loteria_9007
$$;

-- LGrupoLot_TA: the active lottery groups.
create or replace function lgrupolot_ta(p_compania varchar) returns setof reg9007b
language sql stable as $$ select * from reg9007b where compania_9007b = p_compania and statu_9007b = 'A' order by orden_9007b $$;

-- BNumSorteoAnte: the group's last draw (the highest draw number held in reg9021 for its lotteries).
create or replace function bnumsorteoante(p_compania varchar, p_grupo varchar)
returns table (fecha_9021 timestamp, sorteo_9021 integer)
language sql stable as $$
  select r.fecha_9021, r.sorteo_9021
    from reg9021 r join reg9007 l on l.compania_9007 = r.compania_9021 and l.loteria_9007 = r.loteria_9021
   where r.compania_9021 = p_compania and l.grupo_9007 = p_grupo
   order by r.sorteo_9021 desc, r.fecha_9021 desc limit 1
$$;

-- LIfDigitoNumGanaXGrupo: for a group whose winning numbers are keyed (dig_num_gana_9007b), the date its
-- last draw was drawn (reg9007k); the start closes the group's lotteries when that date is neither
-- today nor yesterday. No row (another group): the lottery stays open.
create or replace function lifdigitonumganaxgrupo(p_compania varchar, p_grupo varchar)
returns table (fecha_9007k timestamp)
language sql stable as $$
  select k.fecha_9007k
    from reg9007k k join reg9007b g on g.compania_9007b = k.compania_9007k and g.grupo_9007b = k.grupo_9007k
   where k.compania_9007k = p_compania and k.grupo_9007k = p_grupo and coalesce(g.dig_num_gana_9007b, '') <> ''
$$;

-- LAcumuladoXGrupo: the group's accumulated prize.
create or replace function lacumuladoxgrupo(p_compania varchar, p_grupo varchar) returns setof reg9008e
language sql stable as $$ select * from reg9008e where compania_9008e = p_compania and grupo_9008e = p_grupo $$;

-- BGNumDN: the group's numbers and their number groups.
create or replace function bgnumdn(p_compania varchar, p_grupo varchar) returns setof reg9000m
language sql stable as $$
  select * from reg9000m where compania_9000m = p_compania and grupo_loteria_9000m = p_grupo order by numero_9000m
$$;

-- LR9009ba: the group's prize rules.
create or replace function lr9009ba(p_compania varchar, p_grupo varchar) returns setof reg9009ba
language sql stable as $$ select * from reg9009ba where compania_9009ba = p_compania and grupo_9009ba = p_grupo order by njugada_9009ba $$;

-- L9007g_HJ: another opening/closing time of a lottery on a day of the week.
create or replace function l9007g_hj(p_compania varchar, p_loteria varchar, p_dia integer) returns setof reg9007g
language sql stable as $$
  select * from reg9007g where compania_9007g = p_compania and loteria_9007g = p_loteria and dia_semana_9007g = p_dia
$$;

-- L9007f_F: the no-draw dates from the date on.
create or replace function l9007f_f(p_compania varchar, p_fecha timestamp) returns setof reg9007f
language sql stable as $$
  select * from reg9007f where compania_9007f = p_compania and fecha_9007f >= p_fecha::date order by fecha_9007f, grupo_9007f
$$;

-- L9013h: the offline validation code of the day.
alter table reg9013h add column if not exists fecha_9013h timestamp;
create or replace function l9013h(p_compania varchar, p_fecha timestamp) returns setof reg9013h
language sql stable as $$ select * from reg9013h where compania_9013h = p_compania and fecha_9013h::date = p_fecha::date $$;

-- ================================================================================================
-- Logins
-- ================================================================================================

-- L9005t / I9005t: the last frame each station sent (resend check of IfChequeaTiempoConexion_AgentePasarela).
create or replace function l9005t(p_compania varchar, p_estacion varchar) returns setof reg9005t
language sql stable as $$ select * from reg9005t where compania_9005t = p_compania and estacion_9005t = p_estacion $$;

create or replace function i9005t(p_compania varchar, p_estacion varchar, p_serial varchar, p_fecha timestamp,
                                  p_ip varchar, p_tipo varchar, p_data varchar)
returns integer language plpgsql as $$
declare n integer;
begin
  update reg9005t set serial_9005t = p_serial, fecha_9005t = p_fecha, ip_9005t = p_ip, tipo_9005t = p_tipo, data_9005t = p_data
   where compania_9005t = p_compania and estacion_9005t = p_estacion;
  get diagnostics n = row_count;
  if n = 0 then
    insert into reg9005t (compania_9005t, serial_9005t, fecha_9005t, estacion_9005t, ip_9005t, tipo_9005t, data_9005t)
    values (p_compania, p_serial, p_fecha, p_estacion, p_ip, p_tipo, p_data);
    n := 1;
  end if;
  return n;
end $$;

-- LReg0201_E: a station user.
create or replace function lreg0201_e(p_compania varchar, p_usuario varchar) returns setof reg0201
language sql stable as $$ select * from reg0201 where compania_0201 = p_compania and usuario_0201 = p_usuario $$;

-- I0201a: the station's last connection (reg0201a).
create or replace function i0201a(p_compania varchar, p_estacion varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  update reg0201a set ufecha_0201a = getdate() where compania_0201a = p_compania and estacion_0201a = p_estacion;
  get diagnostics n = row_count;
  if n = 0 then
    insert into reg0201a (compania_0201a, estacion_0201a, ufecha_0201a) values (p_compania, p_estacion, getdate());
    n := 1;
  end if;
  return n;
end $$;

-- I0201b: the station's last connection settings request (CUS), reg0201b.
alter table reg0201b add column if not exists estacion_0201b varchar;
create or replace function i0201b(p_compania varchar, p_estacion varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  update reg0201b set ufecha_0201b = getdate() where compania_0201b = p_compania and estacion_0201b = p_estacion;
  get diagnostics n = row_count;
  if n = 0 then
    insert into reg0201b (compania_0201b, estacion_0201b, ufecha_0201b) values (p_compania, p_estacion, getdate());
    n := 1;
  end if;
  return n;
end $$;

-- U0201_M: a user marked for automatic activation takes the password and mac address it sent.
create or replace function u0201_m(p_compania varchar, p_usuario varchar, p_password varchar, p_mac varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  update reg0201 set password_0201 = p_password, mac_address_0201 = p_mac, activa_auto_0201 = '', ufecha_0201 = getdate()
   where compania_0201 = p_compania and usuario_0201 = p_usuario;
  get diagnostics n = row_count;
  return n;
end $$;

-- LReg0202_E: a collector user.
create or replace function lreg0202_e(p_compania varchar, p_usuario varchar) returns setof reg0202
language sql stable as $$ select * from reg0202 where compania_0202 = p_compania and usuario_0202 = p_usuario $$;

-- LReg0201_MA: the station of a mac address.
create or replace function lreg0201_ma(p_compania varchar, p_mac varchar) returns setof reg0201
language sql stable as $$ select * from reg0201 where compania_0201 = p_compania and upper(mac_address_0201) = upper(p_mac) $$;

-- U0202a / I0202a: the collector's last station and connection (reg0202a).
create or replace function u0202a(p_compania varchar, p_usuario varchar, p_estacion varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  update reg0202a set estacion_0202a = p_estacion, ufecha_0202a = getdate()
   where compania_0202a = p_compania and usuario_0202a = p_usuario;
  get diagnostics n = row_count;
  return n;
end $$;

create or replace function i0202a(p_compania varchar, p_usuario varchar, p_estacion varchar) returns integer
language plpgsql as $$
begin
  insert into reg0202a (compania_0202a, usuario_0202a, estacion_0202a, ufecha_0202a) values (p_compania, p_usuario, p_estacion, getdate());
  return 1;
end $$;

-- LReg0121: the station assigned to the collector user.
create or replace function lreg0121(p_compania varchar, p_sistema varchar, p_usuario varchar, p_estacion varchar) returns setof reg0121
language sql stable as $$
  select * from reg0121 where compania_0121 = p_compania and sistema_0121 = p_sistema and usuario_0121 = p_usuario and estacion_0121 = p_estacion
$$;

-- U0202_M: a collector marked for automatic activation takes the password it sent.
create or replace function u0202_m(p_compania varchar, p_usuario varchar, p_password varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  update reg0202 set password_0202 = p_password, activa_auto_0202 = '', ufecha_0202 = getdate()
   where compania_0202 = p_compania and usuario_0202 = p_usuario;
  get diagnostics n = row_count;
  return n;
end $$;

-- LReg0203_E: a consortium user.
create or replace function lreg0203_e(p_compania varchar, p_usuario varchar) returns setof reg0203
language sql stable as $$ select * from reg0203 where compania_0203 = p_compania and usuario_0203 = p_usuario $$;

-- U0203a / I0203a: the consortium's last connection (reg0203a).
create or replace function u0203a(p_compania varchar, p_consorcio varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  update reg0203a set ufecha_0203a = getdate() where compania_0203a = p_compania and consorcio_0203a = p_consorcio;
  get diagnostics n = row_count;
  return n;
end $$;

create or replace function i0203a(p_compania varchar, p_consorcio varchar) returns integer
language plpgsql as $$
begin
  insert into reg0203a (compania_0203a, consorcio_0203a, ufecha_0203a) values (p_compania, p_consorcio, getdate());
  return 1;
end $$;

-- U0203_M: a consortium user marked for automatic activation takes the password and mac it sent.
create or replace function u0203_m(p_compania varchar, p_usuario varchar, p_password varchar, p_mac varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  update reg0203 set password_0203 = p_password, mac_address_0203 = p_mac, activa_auto_0203 = '', ufecha_0203 = getdate()
   where compania_0203 = p_compania and usuario_0203 = p_usuario;
  get diagnostics n = row_count;
  return n;
end $$;

-- L9005p: a station's own working hours on a day of the week.
create or replace function l9005p(p_compania varchar, p_estacion varchar, p_dia integer) returns setof reg9005p
language sql stable as $$
  select * from reg9005p where compania_9005p = p_compania and estacion_9005p = p_estacion and dia_semana_9005p = p_dia
$$;

-- ================================================================================================
-- Jobs of group A
-- ================================================================================================

-- LReg0201_C / LReg0201_C_MA: the connection settings of a user / of the station with a mac address (CUS).
create or replace function lreg0201_c(p_compania varchar, p_usuario varchar) returns setof reg0201
language sql stable as $$ select * from reg0201 where compania_0201 = p_compania and usuario_0201 = p_usuario $$;

create or replace function lreg0201_c_ma(p_compania varchar, p_mac varchar) returns setof reg0201
language sql stable as $$ select * from reg0201 where compania_0201 = p_compania and upper(mac_address_0201) = upper(p_mac) $$;

-- C9005e_M: the station's pending updates: the latest, its type and how many (LFS).
create or replace function c9005e_m(p_compania varchar, p_estacion varchar)
returns table (fecha_max timestamp, tipoactualiza varchar, cantidad integer)
language sql stable as $$
  select max(fecha_9005e), max(tipo_9005e), count(*)::integer
    from reg9005e where compania_9005e = p_compania and estacion_9005e = p_estacion
  having count(*) > 0
$$;

-- P9005f / B9005e: the station's pending updates up to the date are passed to reg9005f, then deleted (PAC).
create or replace function p9005f(p_compania varchar, p_estacion varchar, p_fecha timestamp, p_tipo varchar) returns integer
language plpgsql as $$
declare n integer;
begin
  insert into reg9005f
  select compania_9005e, estacion_9005e, fecha_9005e, coalesce(tipo_9005e, p_tipo), getdate()
    from reg9005e where compania_9005e = p_compania and estacion_9005e = p_estacion and fecha_9005e <= p_fecha;
  get diagnostics n = row_count;
  return n;
end $$;

create or replace function b9005e(p_compania varchar, p_estacion varchar, p_fecha timestamp) returns integer
language plpgsql as $$
declare n integer;
begin
  delete from reg9005e where compania_9005e = p_compania and estacion_9005e = p_estacion and fecha_9005e <= p_fecha;
  get diagnostics n = row_count;
  return n;
end $$;

-- P9005n / B9005m: the station's messages up to the date are passed to the read ones, then deleted (PMS).
create or replace function p9005n(p_compania varchar, p_estacion varchar, p_fecha timestamp) returns integer
language plpgsql as $$
declare n integer;
begin
  insert into reg9005n
  select compania_9005m, estacion_9005m, fecha_9005m, tipo_msg_9005m, descr_9005m
    from reg9005m where compania_9005m = p_compania and estacion_9005m = p_estacion and fecha_9005m <= p_fecha;
  get diagnostics n = row_count;
  return n;
end $$;

create or replace function b9005m(p_compania varchar, p_estacion varchar, p_fecha timestamp) returns integer
language plpgsql as $$
declare n integer;
begin
  delete from reg9005m where compania_9005m = p_compania and estacion_9005m = p_estacion and fecha_9005m <= p_fecha;
  get diagnostics n = row_count;
  return n;
end $$;

-- LClaveDxU: a user's permissions in a system (menu options 0107 and actions 0109), as Tipo + Opcion (LPU).
create or replace function lclavedxu(p_compania varchar, p_sistema varchar, p_usuario varchar)
returns table ("Tipo" varchar, "Opcion" varchar)
language sql stable as $$
  select 'M'::varchar, opcion_m_0107 from reg0107
   where compania_0107 = p_compania and sistema_0107 = p_sistema and usuario_0107 = p_usuario
  union all
  select 'A'::varchar, opcion_a_0109 from reg0109
   where compania_0109 = p_compania and sistema_0109 = p_sistema and usuario_0109 = p_usuario
  order by 1, 2
$$;

-- PClaveReady_Esp: a row when the user holds the permission ii_CMSG, written Tipo-Opcion ("A-PRCT": action
-- PRCT of reg0109, "M-01": menu option 01 of reg0107), in the system (clave_ready_Esp).
create or replace function pclaveready_esp(p_compania varchar, p_sistema varchar, p_usuario varchar, p_cmsg varchar, p_tipo varchar)
returns table ("Tipo" varchar, "Opcion" varchar) language sql stable as $$
  select * from lclavedxu(p_compania, p_sistema, p_usuario) c
   where c."Tipo" = split_part(p_cmsg, '-', 1) and c."Opcion" = split_part(p_cmsg, '-', 2)
$$;

-- LEstacionD: a station with its bank and the sequences of its tickets (aa_) and payments (bb_) (LED).
create or replace view v_estaciond as
  select e.*, b.descr_9003, b.sec_pusobanca_9003, b.grupo_pre_pago_9003, b.statu_9003, b.grupo_c_numero_9003,
         b.dia_vence_ticket_9003,
         aa.descr_0005 as aa_descr_0005, aa.tipo_doc_0005 as aa_tipo_doc_0005, aa.activo_0005 as aa_activo_0005,
         aa.obligatorio_0005 as aa_obligatorio_0005, bb.tipo_doc_0005 as bb_tipo_doc_0005
    from reg9005 e
    join reg9003 b on b.compania_9003 = e.compania_9005 and b.banca_9003 = e.banca_9005
    left join reg0005 aa on aa.compania_0005 = e.compania_9005 and aa.secuencia_0005 = e.sec_hacer_tick_9005
    left join reg0005 bb on bb.compania_0005 = e.compania_9005 and bb.secuencia_0005 = e.sec_pago_tick_9005;
create or replace function lestaciond(p_compania varchar, p_estacion varchar) returns setof v_estaciond
language sql stable as $$ select * from v_estaciond where compania_9005 = p_compania and estacion_9005 = p_estacion $$;

-- LSecuenciaDxE: the sequences a station works with (LGNN).
create or replace function lsecuenciadxe(p_compania varchar, p_estacion varchar) returns setof reg9019
language sql stable as $$ select * from reg9019 where compania_9019 = p_compania and estacion_9019 = p_estacion order by secuencia_9019 $$;

-- LEstPIT: a station's sequences and its bank's number-control group (LGNN).
create or replace function lestpit(p_compania varchar, p_estacion varchar) returns setof v_estaciond
language sql stable as $$ select * from v_estaciond where compania_9005 = p_compania and estacion_9005 = p_estacion $$;

-- LTipoDoc_XU: the active document types (reg0013) given to a user in a system (reg0115) (LGNN).
create or replace function ltipodoc_xu(p_compania varchar, p_sistema varchar, p_usuario varchar) returns setof reg0013
language sql stable as $$
  select t.* from reg0115 u
    join reg0013 t on t.compania_0013 = u.compania_0115 and t.tipo_doc_0013 = u.tipo_doc_0115
   where u.compania_0115 = p_compania and u.sistema_0115 = p_sistema and u.usuario_0115 = p_usuario and t.activo_0013 = 'A'
   order by t.tipo_doc_0013
$$;

-- LCD_DelDiaGru_Part: the direct-combination rules (reg9009ba) of each active lottery that draws on the
-- day of the week (1 = Sunday), in its group's order (LGNN).
create or replace function lcd_deldiagru_part(p_compania varchar, p_dia integer)
returns table (loteria_9007 varchar, grupo_9009ba varchar, njugada_9009ba varchar, premio_9009ba integer,
               ninicial_9009ba integer, nfinal_9009ba integer, tipo_cpi_9009ba varchar, apostado_9009ba numeric,
               ganado_9009ba numeric, query_especial_9009ba varchar)
language sql stable as $$
  select l.loteria_9007, r.grupo_9009ba, r.njugada_9009ba, r.premio_9009ba, r.ninicial_9009ba, r.nfinal_9009ba,
         r.tipo_cpi_9009ba, r.apostado_9009ba, r.ganado_9009ba, r.query_especial_9009ba
    from v_loteria_grupo l
    join reg9009ba r on r.compania_9009ba = l.compania_9007 and r.grupo_9009ba = l.grupo_9007
   where l.compania_9007 = p_compania and l.dia_semana_9007 = p_dia and l.statu_9007 = 'A' and l.statu_9007b = 'A'
   order by l.orden_9007b, l.loteria_9007, r.njugada_9009ba
$$;

-- LTJPImpTicket: the play types of each ticket print group (reg9007d) (LGNN).
create or replace function ltjpimpticket(p_compania varchar) returns setof reg9007d
language sql stable as $$ select * from reg9007d where compania_9007d = p_compania order by grupo_imp_9007d, judada_9007d $$;

-- LMotAnulaT: the active void reasons (LGNN).
create or replace function lmotanulat(p_compania varchar) returns setof reg9206
language sql stable as $$ select * from reg9206 where compania_9206 = p_compania and statu_9206 = 'A' order by motivo_anula_9206 $$;

-- L03GN: the description of a station's code (LEC).
create or replace function l03gn(p_compania varchar, p_estacion varchar, p_codigo varchar) returns setof reg03gn
language sql stable as $$
  select * from reg03gn where compania_03gn = p_compania and estacion_03gn = p_estacion and codigo_03gn = p_codigo
$$;

-- IEntSal: records an entry or exit of the station: an entry, or the exit when its last record is an entry (FES).
create or replace function ientsal(p_compania varchar, p_estacion varchar, p_usuario varchar, p_fecha varchar) returns integer
language plpgsql as $$
declare ult varchar;
begin
  select entrada_salida_9209 into ult from reg9209
   where compania_9209 = p_compania and estacion_9209 = p_estacion order by fecha_9209 desc limit 1;
  insert into reg9209 (compania_9209, fecha_9209, entrada_salida_9209, estacion_9209, usuario_9209)
  values (p_compania, coalesce(to_timestamp(nullif(p_fecha, ''), 'YYYYMMDDHH24MISS')::timestamp, getdate()),
          case when ult = 'E' then 'S' else 'E' end, p_estacion, p_usuario);
  return 1;
end $$;

-- Ult_Fec_ES: the station's last entry or exit (VED).
create or replace function ult_fec_es(p_compania varchar, p_estacion varchar) returns setof reg9209
language sql stable as $$
  select * from reg9209 where compania_9209 = p_compania and estacion_9209 = p_estacion order by fecha_9209 desc limit 1
$$;

-- BReg_9014_Est: clears the station's temporary ticket rows left from before the date (BT14, CUS).
create or replace function breg_9014_est(p_compania varchar, p_estacion varchar, p_fecha timestamp) returns integer
language plpgsql as $$
declare n integer;
begin
  delete from reg9014 where compania_9014 = p_compania and estacion_9014 = p_estacion and fecha_act_9014 < p_fecha;
  get diagnostics n = row_count;
  return n;
end $$;

-- ================================================================================================
-- Seed rows: company WELRATEC
-- ================================================================================================

insert into reg00nl (compania_00nl, descr_a_00nl, dia_vence_art_00nl) values ('WELRATEC', 'BANCA WELRATEC', 90);

insert into reg9002 (compania_9002, consorcio_9002, descr_9002, statu_9002) values ('WELRATEC', 'C01', 'CONSORCIO WELRATEC', 'A');
insert into reg9001 (compania_9001, grupo_banca_9001, descr_9001, statu_9001) values ('WELRATEC', '18', 'GRUPO BANCA 18', 'A');

insert into reg0005 (compania_0005, secuencia_0005, descr_0005, tipo_0005, tipo_doc_0005, activo_0005, obligatorio_0005, numero_0005) values
  ('WELRATEC', 'ST', 'TICKETS', 'A', 'TK', 'A', '', 0),
  ('WELRATEC', 'SP', 'PAGOS', 'A', 'PG', 'A', '', 0);

insert into reg9003 (compania_9003, banca_9003, descr_9003, statu_9003, grupo_banca_9003, grupo_c_numero_9003, consorcio_9003,
                     responsable_c_9003, dia_vence_ticket_9003, sec_pusobanca_9003, grupo_pre_pago_9003)
values ('WELRATEC', 'B01', 'BANCA 01', 'A', 18, '', 'C01', 'R01', 90, '', '');

insert into reg9005 (compania_9005, estacion_9005, descr_9005, fecha_uticket_9005, banca_9005, sec_hacer_tick_9005, sec_pago_tick_9005,
                     statu_9005, key_9005, tipo_impresion_9005, min_ec_9005, max_ec_9005)
select 'WELRATEC', e, 'ESTACION ' || right(e, 2), timestamp '2024-01-01 00:00:00', 'B01', 'ST', 'SP', 'A',
       upper(substr(encode(sha256(convert_to(e || '|18', 'UTF8')), 'hex'), 1, 12)), 'T', 0, 0
  from unnest(array['EST01', 'EST02', 'EST03']) e;

-- EST03 is closed: its own hours start at 240000, which the time of day never reaches.
insert into reg9005p (compania_9005p, estacion_9005p, dia_semana_9005p, hora_inicio_9005p, hora_cierre_9005p)
select 'WELRATEC', 'EST03', d, '240000', '240000' from generate_series(1, 7) d;

insert into reg0201 (compania_0201, usuario_0201, password_0201, estacion_0201, mac_address_0201, activa_auto_0201,
                     vticket_0201, aticket_0201, vpago_servicio_0201, apago_servicio_0201, vseguro_0201, aseguro_0201,
                     varticulo_0201, aarticulo_0201, veefectivo_0201, aeefectivo_0201, ufecha_0201,
                     nl_ip_0201, nl_port_0201, nl_url_0201, nl_net_tipo_0201, rt_ip_0201, rt_port_0201, rt_url_0201, rt_net_tipo_0201,
                     va_ip_0201, va_port_0201, va_url_0201, va_net_tipo_0201, sg_ip_0201, sg_port_0201, sg_url_0201, sg_net_tipo_0201,
                     bt_ip_0201, bt_port_0201, bt_url_0201, bt_net_tipo_0201)
select 'WELRATEC', 'U' || n, upper(encode(sha256(convert_to('1234', 'UTF8')), 'hex')), 'EST' || n, 'MAC' || n, '',
       'X', 'X', 'X', 'X', 'X', 'X', 'X', 'X', 'X', 'X', timestamp '2024-01-01 00:00:00',
       '127.0.0.1', '8080', '/WSNL.asmx', '1', '127.0.0.1', '8080', '/WSNL.asmx', '1',
       '127.0.0.1', '8080', '/WSNL.asmx', '1', '127.0.0.1', '8080', '/WSNL.asmx', '1',
       '127.0.0.1', '8080', '/WSNL.asmx', '1'
  from unnest(array['01', '02', '03']) n;

-- collector COL01 (responsible R01) over EST01 and EST02
insert into reg9001d (compania_9001d, responsable_9001d, nombre_9001d, tipo_9001d, statu_9001d)
values ('WELRATEC', 'R01', 'COLECTOR 01', 'MT', 'A');
insert into reg0202 (compania_0202, usuario_0202, password_0202, responsable_0202, activa_auto_0202, ufecha_0202)
values ('WELRATEC', 'COL01', upper(encode(sha256(convert_to('1234', 'UTF8')), 'hex')), 'R01', '', timestamp '2024-01-01 00:00:00');
insert into reg0121 (compania_0121, sistema_0121, usuario_0121, estacion_0121, creado_por_0121, fecha_cre_0121)
select 'WELRATEC', s.sistema, 'COL01', e, 'WELRATEC', timestamp '2024-01-01 00:00:00'
  from unnest(array['EST01', 'EST02']) e, (select 'BNL'::varchar as sistema) s;

-- consortium user S01
insert into reg0203 (compania_0203, usuario_0203, password_0203, consorcio_0203, mac_address_0203, activa_auto_0203,
                     vticket_0203, aticket_0203, vpago_servicio_0203, apago_servicio_0203, vseguro_0203, varticulo_0203,
                     aarticulo_0203, veefectivo_0203, aeefectivo_0203, ufecha_0203)
values ('WELRATEC', 'S01', upper(encode(sha256(convert_to('1234', 'UTF8')), 'hex')), 'C01', 'MACS01', '',
        'X', 'X', 'X', 'X', 'X', 'X', 'X', 'X', 'X', timestamp '2024-01-01 00:00:00');

-- permissions of U01 in system BNL (LPU)
insert into reg0107 (compania_0107, usuario_0107, opcion_m_0107, sistema_0107) values
  ('WELRATEC', 'U01', '01', 'BNL'), ('WELRATEC', 'U01', '02', 'BNL');
insert into reg0109 (compania_0109, usuario_0109, opcion_a_0109, sistema_0109) values ('WELRATEC', 'U01', '10', 'BNL');

-- globals
insert into reg00gn (compania_00gn, max_pago_tss_00gn, max_linea_x_ticket_00gn, max_linea_gene_comb_00gn, graba_bitacora_00gn,
                     graba_transaccional_00gn, if_conecta_hacienda_00gn, if_v_conf_hacienda_00gn, sever_00gn, datebase_00gn,
                     if_deposita_ticket_00gn, ident_prog_00gn, min_recarga_00gn, max_recarga_00gn, max_recarga_xdia_00gn,
                     max_gastos_sin_apro_00gn, usa_cuadre_dia_act_00gn, tiempo_agencia_pasarela_00gn, grupo_lot_no_vlocal_00gn)
values ('WELRATEC', 50000, 50, 100, '', '', '', '', '127.0.0.1', 'telrevio', '', 'TELREVIO', 10, 5000, 20000, 5, '', 0, '');
insert into reg01gn (compania_01gn, consorcio_a_01gn, descr_01gn, gbanca_a_01gn, estacion_a_01gn, sec_ticket_01gn, sec_pago_01gn,
                     max_apago_seg_01gn, grupo_c_numero_01gn, necesita_de_01gn, aprobar_p_url_01gn, consorcio_alla_01gn,
                     usuario_a_01gn, password_a_01gn, key_a_01gn, cert_file_name_01gn, tiene_num_gana_a_01gn,
                     c_aprobar_ip_01gn, c_aprobar_puerto_01gn, c_aprobar_url_01gn)
values ('WELRATEC', 'C01', 'CONSORCIO WELRATEC', 18, 'EST01', 'ST', 'SP', 300, '', '', '', 'C01', '', '', '', '', '', '127.0.0.1', 8080, '');
insert into reg02gn (compania_02gn, inicio_serial_02gn, consorcio_a_02gn) values ('WELRATEC', '18', 'C01');
insert into reg03gn (compania_03gn, estacion_03gn, codigo_03gn, descr_03gn) values ('WELRATEC', 'EST01', '01', 'CAJA PRINCIPAL');
insert into reg04gn (compania_04gn, grupo_04gn) values ('WELRATEC', 'GR1');
insert into reg05gn (compania_05gn, grupo_lot_05gn, jugada_05gn, codigo_05gn) values ('WELRATEC', 'GR1', 'Q', '01');
insert into reg06gn (compania_06gn, dia_semana_06gn, hora_inicio_06gn, hora_cierre_06gn)
select 'WELRATEC', d, '000000', '235959' from generate_series(1, 7) d;
insert into reg08gn (compania_08gn, no_puede_anulat_08gn) values ('WELRATEC', '');
insert into reg09gn (compania_09gn, usuario_09gn, password_09gn) values ('WELRATEC', 'U01', '1234');
insert into reg13gn (compania_13gn, grupo_h_13gn, jugada_qjm_13gn, jugada_h_13gn) values ('WELRATEC', 'GR1', 'Q', 'Q');
insert into reg15gn (compania_15gn, consorcio_15gn, grupo_lot_15gn, sec_pago_15gn, por_comision_15gn) values ('WELRATEC', 'C01', 'GR1', 'SP', 0);
insert into reg17gn (compania_17gn, sec_rec_bal_17gn, sec_ret_efec_17gn, sec_tck_web_17gn, sec_tck_local_17gn, sec_tras_mont_gano_17gn,
                     sec_ps_local_17gn, sec_at_local_17gn, sec_apro_17gn, sec_rechazo_17gn, sec_reversa_17gn,
                     sec_reci_cuadre_est_resp_17gn, sec_entre_cuadre_resp_17gn, sec_reci_cuadre_resp_17gn, sec_reci_efe_est_resp_17gn,
                     sec_reci_efe_resp_est_17gn, sec_reci_efe_resp_resp_17gn, sec_entre_efe_est_resp_17gn, sec_entre_efe_resp_est_17gn,
                     sec_entre_efe_resp_resp_17gn, para_uso_de_resp_17gn, grupo_gasto_17gn)
values ('WELRATEC', 'RB', 'RE', 'TW', 'TL', 'TM', 'PL', 'AL', 'AP', 'RC', 'RV', 'C1', 'C2', 'C3', 'E1', 'E2', 'E3', 'E4', 'E5', 'E6', 'R', 'G');
insert into reg19gn (compania_19gn, consorcio_e_19gn, consorcio_l_19gn, consorcio_s_19gn) values ('WELRATEC', 'C01', 'C01', 'C01');

-- time-outs and reply types of the log
insert into reg9401 (compania_9401, tipo_peti_9401, time_out_9401) values
  ('WELRATEC', 'DM', 30), ('WELRATEC', 'IT', 30), ('WELRATEC', 'PS', 60), ('WELRATEC', 'PT', 30);
insert into reg9403 (compania_9403, tipo_repu_9403, descr_9403, usa_bitacora_9403, usa_transa_9403) values ('WELRATEC', '00', 'CORRECTO', '', '');

-- lotteries: group GR1 (LOT1) and GR2 (LOT2), a draw every day, open all day
insert into reg9007b (compania_9007b, grupo_9007b, descr_9007b, descr_corta_9007b, statu_9007b, orden_9007b, color_9007b, empieza_en_9007b,
                      repite_num_9007b, boleto_apuesta_9007b, sorteo_max_sec_9007b, grupo_imp_9007b, tipo_jugada_esp_9007b,
                      aprobar_ip_9007b, aprobar_puerto_9007b, aprobar_url_9007b, consorcio_a_9007b, dig_num_gana_9007b,
                      intervalo_9007b, jp_cant_x_ticket_9007b, jp_v_min_9007b, jp_v_min_gratis_9007b, seg_desp_premio_9007b,
                      sec_pago_9007b, grupo_h_9007b)
values ('WELRATEC', 'GR1', 'GRUPO 1', 'G1', 'A', 1, '', 0, 'S', 0, 0, 'GR1', '', '', 0, '', '', '2', 0, 0, 0, 0, 0, 'SP', 'GR1'),
       ('WELRATEC', 'GR2', 'GRUPO 2', 'G2', 'A', 2, '', 0, 'S', 0, 0, 'GR2', '', '', 0, '', '', '2', 0, 0, 0, 0, 0, 'SP', 'GR2');

insert into reg9007 (compania_9007, loteria_9007, descr_9007, sec_hacer_tick_9007, sec_pago_tick_9007, statu_9007, grupo_9007,
                     dia_semana_9007, hora_inicio_9007, hora_cierre_9007, tchequea_ant_hcierre_9007, tipo_combinacion_9007,
                     numeros_max_9007, cantidad_num_9007, num_extra_9007,
                     activa_qui_9007, activa_pale_9007, activa_tri_9007, activa_td_9007, activa_p3c_9007, activa_p3d_9007,
                     activa_p4c_9007, activa_p4d_9007, activa_comb_9007, activa_pd_9007, activa_l04_9007, activa_l05_9007,
                     activa_l06_9007, activa_l07_9007, activa_l08_9007, activa_s6_9007, activa_cc_9007, activa_jp_9007,
                     activa_q_e_9007, activa_p_e_9007, activa_pd_e_9007, activa_t_e_9007, activa_td_e_9007, activa_b_e_9007,
                     activa_s_e_9007, activa_bm_9007, activa_bc_9007, activa_bi_9007,
                     cant_max_quini_9007, valor_max_pale_9007, valor_max_tri_9007, valor_max_td_9007, valor_max_p3c_9007,
                     valor_max_p3d_9007, valor_max_p4c_9007, valor_max_p4d_9007, valor_max_comb_9007, valor_max_pd_9007,
                     valor_max_l04_9007, valor_max_l05_9007, valor_max_l06_9007, valor_max_l07_9007, valor_max_l08_9007,
                     valor_max_s6_9007, valor_max_cc_9007, valor_max_jp_9007, valor_max_q_e_9007, valor_max_p_e_9007,
                     valor_max_pd_e_9007, valor_max_t_e_9007, valor_max_td_e_9007, valor_max_b_e_9007, valor_max_s_e_9007,
                     valor_max_bm_9007, valor_max_bc_9007, valor_max_bi_9007)
select 'WELRATEC', l.loteria, l.descr, 'ST', 'SP', 'A', l.grupo, d, '000000', '235959', 0, 'N', 99, 3, 0,
       'A', 'A', 'A', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '',
       1000, 1000, 1000, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0
  from (values ('LOT1', 'LOTERIA 1', 'GR1'), ('LOT2', 'LOTERIA 2', 'GR2')) l(loteria, descr, grupo), generate_series(1, 7) d;

-- service-payment providers (stand-ins at 127.0.0.1: MIDAS 8091, LN 8092, UTD 8093)
insert into reg9224a (compania_9224a, proveedor_9224a, descr_9224a, orden_9224a, secuencia_9224a, tipo_doc_9224a, usuario_9224a,
                      passwd_9224a, key_api_9224a, api_account_9224a, valor_min_9224a, valor_max_9224a, seg_x_intervalo_9224a,
                      cant_intento_9224a, ip_9224a, port_9224a, cmd_pedir_9224a, cmd_confirmar_9224a, cmd_anular_9224a,
                      cmd_balance_9224a, cmd_consultar_9224a, cmd_bcontrato_9224a, cmd_exitoso_9224a, cmd_paquetico_pedir_9224a,
                      cmd_paquetico_consulta_9224a, carrier_id_9224a, contrato_fijo_9224a, trabaja_en_9224a, cant_num_9224a,
                      ip_2_9224a, port_2_9224a, cargo_estacion_9224a, cargo_tipo_doc_9224a, tipo_comision_9224a,
                      prov_servicio_9224a, cant_dig_serial_9224a, url_1_9224a, url_2_9224a, url_3_9224a, url_4_9224a, statu_9224a,
                      servicio_9224a, comentario_9224a)
values
  ('WELRATEC', 'MIDAS', 'MIDAS', 1, 'SP', 'PG', 'welratec', 'xclavex', 'KEYMIDAS', 'ACC01', 10, 5000, 5, 3, '127.0.0.1', 8091,
   '71', '72', '73', '74', '75', '76', '00', '77', '78', '1', '', 'A', 10, '127.0.0.1', 8091, '', '', '', 'MIDAS', 10,
   'http://127.0.0.1:8091', '', '', '', 'A', 'REC', ''),
  ('WELRATEC', 'LN', 'LN', 2, 'SP', 'PG', 'welratec', 'xclavex', 'KEYLN', 'ACC02', 10, 5000, 5, 3, '127.0.0.1', 8092,
   '61', '62', '63', '64', '65', '66', '00', '67', '68', '2', '', 'A', 10, '127.0.0.1', 8092, '', '', '', 'LN', 10,
   'http://127.0.0.1:8092', '', '', '', 'A', 'REC', ''),
  ('WELRATEC', 'UTD', 'UTD', 3, 'SP', 'PG', 'welratec', 'xclavex', 'KEYUTD', 'ACC03', 10, 5000, 5, 3, '127.0.0.1', 8093,
   '81', '82', '83', '84', '85', '86', '00', '87', '88', '3', '', 'A', 10, '127.0.0.1', 8093, '', '', '', 'UTD', 10,
   'http://127.0.0.1:8093', '', '', '', 'A', 'REC', '');
insert into reg9224p (compania_9224p, servicio_9224p, descr_9224p, formato_9224p, longitud_9224p, tipo_9224p)
values ('WELRATEC', 'REC', 'RECARGA', 'N', 10, 'R');
insert into reg9500d (compania_9500d, prov_servicio_9500d, usuario_9500d, key_9500d, url_1_9500d, password_9500d, fecha_9500d,
                      fecha_vence_9500d, token_9500d, sorteo_9500d, precio_9500d)
values ('WELRATEC', 'MIDAS', 'welratec', 'KEYMIDAS', 'http://127.0.0.1:8091', 'clave', timestamp '2024-01-01', timestamp '2024-01-01', '', 0, 0),
       ('WELRATEC', 'LN', 'welratec', 'KEYLN', 'http://127.0.0.1:8092', 'clave', timestamp '2024-01-01', timestamp '2024-01-01', '', 0, 0),
       ('WELRATEC', 'UTD', 'welratec', 'KEYUTD', 'http://127.0.0.1:8093', 'clave', timestamp '2024-01-01', timestamp '2024-01-01', '', 0, 0);

-- LGNN parts: document types of U01 (reg0115 over reg0013; XX is not active), the direct combinations of
-- GR2, the play types of each print group, the void reasons (03 is not active)
insert into reg0013 (compania_0013, tipo_doc_0013, descr_0013, modulo_0013, grupo_0013, activo_0013, d_o_c_0013) values
  ('WELRATEC', 'TK', 'TICKETS', 'NL', 'TK', 'A', 'D'), ('WELRATEC', 'PG', 'PAGOS', 'NL', 'PG', 'A', 'C'),
  ('WELRATEC', 'XX', 'TIPO INACTIVO', 'NL', 'TK', '', 'D');
insert into reg0115 (compania_0115, usuario_0115, tipo_doc_0115, sistema_0115) values
  ('WELRATEC', 'U01', 'TK', 'BNL'), ('WELRATEC', 'U01', 'PG', 'BNL'), ('WELRATEC', 'U01', 'XX', 'BNL'), ('WELRATEC', 'U02', 'TK', 'BNL');
insert into reg9009ba (compania_9009ba, grupo_9009ba, njugada_9009ba, premio_9009ba, ninicial_9009ba, nfinal_9009ba, tipo_cpi_9009ba,
                       apostado_9009ba, ganado_9009ba, query_especial_9009ba) values
  ('WELRATEC', 'GR2', 'P', 2, 0, 99, 'P', 1, 1000, ''), ('WELRATEC', 'GR2', 'Q', 1, 0, 99, 'C', 1, 60, '');
insert into reg9007d (compania_9007d, judada_9007d, grupo_imp_9007d) values
  ('WELRATEC', 'Q', 'GR1'), ('WELRATEC', 'P', 'GR1'), ('WELRATEC', 'Q', 'GR2');
insert into reg9206 (compania_9206, motivo_anula_9206, descr_9206, grupo_9206, statu_9206) values
  ('WELRATEC', '01', 'ERROR DE DIGITACION', 'T', 'A'), ('WELRATEC', '02', 'Cliente desistio', 'T', 'A'),
  ('WELRATEC', '03', 'MOTIVO INACTIVO', 'T', '');

-- pending: one update for station EST01 (LFS / PAC) and one for this gateway (start)
insert into reg9005e (compania_9005e, estacion_9005e, fecha_9005e, tipo_9005e) values ('WELRATEC', 'EST02', timestamp '2024-01-01 08:00:00', 'L');
insert into reg0023a (compania_0023a, pasarela_0023a, fecha_0023a, tipo_0023a) values ('WELRATEC', 'TELREVIO-001', timestamp '2024-01-01 08:00:00', 'T');
